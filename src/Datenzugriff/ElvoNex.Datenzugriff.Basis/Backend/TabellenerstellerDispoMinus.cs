/*
 * Creates a uniquely named global temporary table and inserts one row per list entry, so later SQL
 * can join on Tabellenname. ErstelleUndFuelleTemporaereTabelle runs the same ordered steps as the
 * other table builder: check and store the inputs, prepare the executor, choose the name, create
 * the table, fill it. Each step reads fields set by the earlier ones. The list must be non-null
 * and non-empty. Referenz is cut to _LaengeReferenz characters so it fits the CHAR column whose
 * width comes from the same constant through the {2} placeholder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class TabellenerstellerDispoMinus : ITabellenerstellerDispoMinus
    {
        /// <summary>
        /// One constant sets both the CHAR column width and the truncation limit, so changing it
        /// keeps the two in step.
        /// </summary>
        private const int _LaengeReferenz = 100;

        /// <summary>
        /// {0} and {1} are the bare and bracketed table names, and {2} becomes the Referenz width.
        /// CHAR pads shorter values with spaces, and PosRef is TINYINT (0–255).
        /// </summary>
        private const string _SqlCreateTable =
@"
IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE TYPE = 'U' AND name LIKE '{0}') 
    DROP TABLE {1}

CREATE TABLE {1} 
 (PosRef   TINYINT, 
  Menge    INT, 
  BestNr   INT, 
  LfdNr    INT, 
  Referenz CHAR({2})     NULL)
";

        /// <summary>
        /// The SQL parameter names here must match those built in _ErzeugeParameter.
        /// </summary>
        private const string _SqlInsert =
@"
INSERT INTO {1} (PosRef, Menge, BestNr, LfdNr, Referenz)
VALUES(@viPosRef,  @viMenge, @viBestNr, @viLfdNr, @vcReferenz)
";

        private IAbfragenAusfuehrer _AbfragenAusfuehrer;
        private IDbZugriff _DbZugriff;
        private IList<IBuchungsparameterDispoMinusPosition> _Buchungsliste;
        private string _TabellennameOhneKlammern;
        public string Tabellenname { get; private set; }


        /// <summary>
        /// Internal delegate so the GUID, and with it the table name, can be fixed inside the
        /// assembly.
        /// </summary>
        internal Func<Guid> _Guid = () => Guid.NewGuid();
        internal Func<IDbZugriff, IAbfragenAusfuehrer> _AbfragenAusfuehrerErzeuger = x => _ErzeugeAbfragenAusfuehrer(x);

        public TabellenerstellerDispoMinus()
        {
        }

        public TabellenerstellerDispoMinus(IAbfragenAusfuehrer abfragenAusfuehrer)
        {
            _AbfragenAusfuehrer = abfragenAusfuehrer;
        }

        public void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff,
                                                       IList<IBuchungsparameterDispoMinusPosition> liste)
        {
            _PrufeUndSpeichereParameter(dbZugriff, liste);
            _InitialisiereAbfragenAusfuehrer();
            _SetzeDenNamenDerTemporaerenTabelle();
            _ErstelleDieTemporaereTabelle(serverParameter);
            _FuelleTempoaraereTabelle(serverParameter);
        }

        private void _PrufeUndSpeichereParameter(IDbZugriff dbZugriff,
                                                 IList<IBuchungsparameterDispoMinusPosition>
            liste)
        {
            if (liste == null)
            {
                throw new ArgumentNullException("liste");
            }
            // An empty list is rejected with a DataException whose message is just "liste", so no
            // empty table is ever created.
            if (liste.Count == 0)
            {
                throw new DataException("liste");
            }

            _DbZugriff = dbZugriff;
            _Buchungsliste = liste;
        }


        private void _InitialisiereAbfragenAusfuehrer()
        {
            // The executor is created lazily on first use. An injected or earlier executor is
            // instead reinitialised with the current IDbZugriff.
            if (_AbfragenAusfuehrer == null)
            {
                _AbfragenAusfuehrer =
                    _ErzeugeAbfragenAusfuehrer(_DbZugriff);
            }
            else
            {
                _AbfragenAusfuehrer.Initialisiere(_DbZugriff);
            }
        }

        private void _SetzeDenNamenDerTemporaerenTabelle()
        {
            // The name is ##DispoMinus followed by the hyphenated GUID. The ## prefix makes the
            // table visible across sessions, so each call needs a unique name.
            _TabellennameOhneKlammern = "##DispoMinus" + _Guid();
            Tabellenname = "[" + _TabellennameOhneKlammern + "]";
        }

        private void _ErstelleDieTemporaereTabelle(ServerParameter serverParameter)
        {
            string sql = _ErsetzeDenTabellenNamenIn(_SqlCreateTable);
            // {2} is replaced after the names. A GUID never contains braces, so the names cannot
            // introduce a stray placeholder.
            sql = _ErsetzeDieFeldLaengeFuerReferenzIn(sql);

            // The statement text carries the inlined name, so no parameters are bound.
            _AbfragenAusfuehrer.FuehreStatementAus(serverParameter, sql, new IDataParameter[0], CommandType.Text);
        }


        private static IAbfragenAusfuehrer _ErzeugeAbfragenAusfuehrer(IDbZugriff dbZugriff)
        {
            IAbfragenAusfuehrer abfragenAusfuehrer =
                DatenMapperFabrikBackendBasis.Erzeuge<IAbfragenAusfuehrer>();
            // With a null dbZugriff, the executor is returned without initialisation.
            if (dbZugriff != null)
            {
                abfragenAusfuehrer.Initialisiere(dbZugriff);
            }

            return abfragenAusfuehrer;
        }

        private string _ErsetzeDieFeldLaengeFuerReferenzIn(string sqlCreateTable)
        {
            // InvariantCulture keeps the digits culture-independent, producing CHAR(100).
            return sqlCreateTable.Replace("{2}", _LaengeReferenz.ToString(CultureInfo.InvariantCulture));
        }


        private void _FuelleTempoaraereTabelle(ServerParameter serverParameter)
        {
            string sql = _ErsetzeDenTabellenNamenIn(_SqlInsert);
            // The INSERT text is built once and reused for every entry, one statement per entry,
            // in list order.
            foreach (IBuchungsparameterDispoMinusPosition item in _Buchungsliste)
            {
                _FuegePositionInDieTemporaereTabelleEin(serverParameter, sql, item);
            }
        }

        private string _ErsetzeDenTabellenNamenIn(string statement)
        {
            // The bracketed name replaces {1} and the bare name replaces {0}. Neither contains the
            // other placeholder, so the order is free.
            statement = statement.Replace("{1}", Tabellenname);
            statement = statement.Replace("{0}", _TabellennameOhneKlammern);
            return statement;
        }

        private void _FuegePositionInDieTemporaereTabelleEin(ServerParameter serverParameter, string sqlInsert, IBuchungsparameterDispoMinusPosition parameter)
        {
            IDataParameter[] parameters = _ErzeugeParameter(parameter);
            // Each call binds fresh parameters from one list entry.
            _AbfragenAusfuehrer.FuehreStatementAus(serverParameter, sqlInsert, parameters, CommandType.Text);
        }

        private IDataParameter[] _ErzeugeParameter(IBuchungsparameterDispoMinusPosition parameter)
        {
            // Bestellnummer and LaufendeNummer map to the BestNr and LfdNr columns. Referenz
            // passes through _ErmittleReferenz to stay within the column width.
            return new IDataParameter[]
                    {
                        _AbfragenAusfuehrer.ErzeugeParameter("@viPosRef", parameter.PosRef),
                        _AbfragenAusfuehrer.ErzeugeParameter("@viMenge", parameter.Menge),
                        _AbfragenAusfuehrer.ErzeugeParameter("@viBestNr", parameter.Bestellnummer),
                        _AbfragenAusfuehrer.ErzeugeParameter("@viLfdNr", parameter.LaufendeNummer),
                        _AbfragenAusfuehrer.ErzeugeParameter("@vcReferenz", _ErmittleReferenz(parameter))
                    };
        }

        /// <summary>
        /// A null Referenz stays null, matching the NULL-able column. One of 100 characters or
        /// fewer passes unchanged, while a longer one is cut to its first 100, so a 130-character
        /// value loses its last 30 characters.
        /// </summary>
        private string _ErmittleReferenz(IBuchungsparameterDispoMinusPosition parameter)
        {
            if (parameter.Referenz == null)
            {
                return null;
            }
            if (_IstLaengeKorrekt(parameter.Referenz, _LaengeReferenz))
            {
                return parameter.Referenz;
            }
            return parameter.Referenz.Substring(0, _LaengeReferenz);
        }

        /// <summary>
        /// Length counts UTF-16 characters, not bytes, so the limit applies to characters.
        /// </summary>
        private bool _IstLaengeKorrekt(string feld, int maxLaenge)
        {
            return feld.Length <= maxLaenge;
        }
    }
}

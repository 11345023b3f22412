/*
 * Creates a global temporary table with a unique name and inserts one row per position of the
 * booking parameters, so later SQL can read them through Tabellenname.
 * ErstelleUndFuelleTemporaereTabelle runs fixed steps in order: check and store the inputs,
 * prepare the query executor, choose the name, create the table, then insert the rows. Each step
 * relies on fields set by the step before it. Because that state lives in instance fields, one
 * instance serves one call at a time, and Tabellenname always reflects the latest call.
 */
using System;
using System.Data;
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff

{
    public class TabellenerstellerDispoAenderung : ITabellenerstellerDispoAenderung
    {
        /// <summary>
        /// {0} is the bare name for the LIKE lookup in tempdb's sysobjects, which stores names
        /// without brackets. {1} is the bracketed name for DROP and CREATE, needed because the GUID
        /// contains hyphens. A leftover table with the same name is dropped before it is recreated.
        /// </summary>
        private const string _SqlCreateTable =
@"
IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE TYPE = 'U' AND name LIKE '{0}')
   DROP TABLE {1}

CREATE TABLE {1}
(KeyFili      INT,
 PosRef       INT,
 EkLief       NUMERIC(11,2) NULL,
 Kurs         NUMERIC(12,6) NULL,
 EkNetto      NUMERIC(11,2) NULL,
 EkBrutto     NUMERIC(11,2) NULL,
 EkKosten     NUMERIC(11,2) NULL,
 VkSollBrutto NUMERIC(11,2) NULL,
 KeyPrak      INT NULL)";

        /// <summary>
        /// INSERT without INTO is valid T-SQL. This statement runs once per position.
        /// </summary>
        private const string _SqlInsert =
@"
INSERT {1} (KeyFili, PosRef, EkLief, Kurs, EkNetto, EkBrutto, EkKosten, VkSollBrutto, KeyPrak) VALUES (@KeyFili, @PosRef, @EkLief, @Kurs, @EkNetto, @EkBrutto, @EkKosten, @VkSollBrutto, @KeyPrak)";

        private IAbfragenAusfuehrer _AbfragenAusfuehrer;
        private IDbZugriff _DbZugriff;
        private IBuchungsparameterDispoAenderung _BuchungsParameter;
        private string _TabellennameOhneKlammern;
        public string Tabellenname { get; private set; }


        /// <summary>
        /// Internal delegate so the name source can be replaced inside the assembly, giving a
        /// predictable table name.
        /// </summary>
        internal Func<Guid> _Guid = () => Guid.NewGuid();
        internal Func<IDbZugriff, IAbfragenAusfuehrer> _AbfragenAusfuehrerErzeuger = x => _ErzeugeAbfragenAusfuehrer(x);

        public TabellenerstellerDispoAenderung()
        {
        }

        /// <summary>
        /// An injected executor is kept and reinitialised with each call's IDbZugriff rather than
        /// replaced.
        /// </summary>
        public TabellenerstellerDispoAenderung(IAbfragenAusfuehrer abfragenAusfuehrer)
        {
            _AbfragenAusfuehrer = abfragenAusfuehrer;
        }

        public void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff, IBuchungsparameterDispoAenderung parameter)
        {
            _PrufeUndSpeichereParameter(dbZugriff, parameter);
            _InitialisiereAbfragenAusfuehrer();
            _SetzeDenNamenDerTemporaerenTabelle();
            _ErstelleDieTemporaereTabelle(serverParameter);
            _FuelleTempoaraereTabelle(serverParameter);
        }

        private void _PrufeUndSpeichereParameter(IDbZugriff dbZugriff,
                                                 IBuchungsparameterDispoAenderung
                                                     parameter)
        {
            // Only parameter is checked. A null dbZugriff passes here, and
            // _ErzeugeAbfragenAusfuehrer then skips initialisation.
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            _DbZugriff = dbZugriff;
            _BuchungsParameter = parameter;
        }


        private void _InitialisiereAbfragenAusfuehrer()
        {
            // The executor is created lazily on the first call. Later calls reuse it and
            // initialise it with the current IDbZugriff.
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
            // The name is ##DispoAenderung followed by the 36-character hyphenated GUID. The ##
            // prefix makes a global temp table visible to other sessions, which is why each call
            // needs a unique name.
            _TabellennameOhneKlammern = "##DispoAenderung" + _Guid();
            Tabellenname = "[" + _TabellennameOhneKlammern + "]";
        }

        private void _ErstelleDieTemporaereTabelle(ServerParameter serverParameter)
        {
            string sql = _ErsetzeDenTabellenNamenIn(_SqlCreateTable);

            // There are no parameters because a table name cannot be bound as a SQL parameter, so
            // it is inlined into the text.
            _AbfragenAusfuehrer.FuehreStatementAus(serverParameter, sql, new IDataParameter[0], CommandType.Text);
        }

        private static IAbfragenAusfuehrer _ErzeugeAbfragenAusfuehrer(IDbZugriff dbZugriff)
        {
            IAbfragenAusfuehrer abfragenAusfuehrer =
                DatenMapperFabrikBackendBasis.Erzeuge<IAbfragenAusfuehrer>();
            // With a null dbZugriff, the executor is returned uninitialised.
            if (dbZugriff != null)
            {
                abfragenAusfuehrer.Initialisiere(dbZugriff);
            }

            return abfragenAusfuehrer;
        }


        private void _FuelleTempoaraereTabelle(ServerParameter serverParameter)
        {
            string sql = _ErsetzeDenTabellenNamenIn(_SqlInsert);
            _FuegePositionInDieTemporaereTabelleEin(serverParameter, sql, _BuchungsParameter);
        }

        private string _ErsetzeDenTabellenNamenIn(string statement)
        {
            // Neither replacement value contains the other placeholder, so the order of the two
            // replacements does not change the result.
            statement = statement.Replace("{1}", Tabellenname);
            statement = statement.Replace("{0}", _TabellennameOhneKlammern);
            return statement;
        }

        private void _FuegePositionInDieTemporaereTabelleEin(ServerParameter serverParameter, string sqlInsert, IBuchungsparameterDispoAenderung parameter)
        {
            // One INSERT runs per position. An empty Positionen leaves the table empty, while a
            // null Positionen throws a NullReferenceException in the foreach.
            foreach (BuchungsparameterDispoAenderungPosition item in parameter.Positionen)
            {
                IDataParameter[] parameters = _ErzeugeParameter(item);
                _AbfragenAusfuehrer.FuehreStatementAus(serverParameter, sqlInsert, parameters, CommandType.Text);
            }
        }

        private IDataParameter[] _ErzeugeParameter(BuchungsparameterDispoAenderungPosition parameter)
        {
            // Parameter names must match the VALUES list in _SqlInsert one for one.
            return new IDataParameter[]
                    {
                        _AbfragenAusfuehrer.ErzeugeParameter("@KeyFili", parameter.KeyFili),
                        _AbfragenAusfuehrer.ErzeugeParameter("@PosRef", parameter.PosRef),
                        _AbfragenAusfuehrer.ErzeugeParameter("@EkLief", parameter.EkLief),
                        _AbfragenAusfuehrer.ErzeugeParameter("@Kurs", parameter.Kurs),
                        _AbfragenAusfuehrer.ErzeugeParameter("@EkNetto", parameter.EkNetto),
                        _AbfragenAusfuehrer.ErzeugeParameter("@EkBrutto", parameter.EkBrutto),
                        _AbfragenAusfuehrer.ErzeugeParameter("@EkKosten", parameter.EkKosten),
                        _AbfragenAusfuehrer.ErzeugeParameter("@VkSollBrutto", parameter.VkSollBrutto),
                        _AbfragenAusfuehrer.ErzeugeParameter("@KeyPrak", parameter.KeyPrak),
                    };
        }
    }
}

/*
 * Creates a table holding one Menge per KeyRvwp and fills it from the positions of the booking
 * parameters. ErstelleUndFuelleTemporaereTabelle runs a fixed sequence: check and store the
 * inputs, prepare the executor, choose a GUID-based name, drop and recreate the table, then insert
 * the rows. Positions with a negative Menge are left out. The executor, database access,
 * parameters and names sit in fields shared by these steps, and Tabellenname exposes the bracketed
 * name afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class TabellenErstellerMengenKorrekturFuerLagerRetoure : ITabellenErstellerMengenKorrekturFuerLagerRetoure
    {
        /// <summary>
        /// {0} is the bare name matched with LIKE against tempdb's sysobjects, and {1} is the
        /// bracketed name used by DROP and CREATE. A table found this way is dropped before the new
        /// one is created.
        /// </summary>
        private const string _SqlCreateTable = @"
IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE TYPE = 'U' AND name LIKE '{0}')
   DROP TABLE dbo.{1}

CREATE TABLE dbo.{1}
(Mandant         TINYINT,
 KeyRvwp         INT,
 Menge           INT)";

        /// <summary>
        /// {1} becomes the bracketed table name; the three values come from _ErzeugeParameter.
        /// </summary>
        private const string _SqlInsert = @"
INSERT dbo.{1} (Mandant, KeyRvwp, Menge) VALUES (@Mandant, @KeyRvwp, @Menge)";

        private IAbfragenAusfuehrer _AbfragenAusfuehrer;
        private IDbZugriff _DbZugriff;
        private IBuchungsparameterMengenKorrekturFuerLagerRetoure _BuchungsParameter;
        private string _TabellennameOhneKlammern;
        /// <summary>
        /// Supplies the GUID for the table name and can be replaced inside the assembly to get a
        /// fixed name.
        /// </summary>
        internal Func<Guid> _Guid = () => Guid.NewGuid();
        internal Func<IDbZugriff, IAbfragenAusfuehrer> _AbfragenAusfuehrerErzeuger = x => _ErzeugeAbfragenAusfuehrer(x);
        public string Tabellenname { get; private set; }

        public TabellenErstellerMengenKorrekturFuerLagerRetoure()
        {
        }

        public TabellenErstellerMengenKorrekturFuerLagerRetoure(IAbfragenAusfuehrer abfragenAusfuehrer)
        {
            _AbfragenAusfuehrer = abfragenAusfuehrer;
        }
        
        /// <summary>
        /// The steps depend on each other in this order: naming must come before the scripts are
        /// filled, and creation before the inserts.
        /// </summary>
        public void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff, IBuchungsparameterMengenKorrekturFuerLagerRetoure parameter)
        {
            _PrufeUndSpeichereParameter(dbZugriff, parameter);
            _InitialisiereAbfragenAusfuehrer();
            _SetzeDenNamenDerTemporaerenTabelle();
            _ErstelleDieTemporaereTabelle(serverParameter);
            _FuelleTempoaraereTabelle(serverParameter);
        }

        private void _PrufeUndSpeichereParameter(IDbZugriff dbZugriff, IBuchungsparameterMengenKorrekturFuerLagerRetoure parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException("parameter");

            _DbZugriff = dbZugriff;
            _BuchungsParameter = parameter;
        }

        /// <summary>
        /// A factory-made executor is initialised only when dbZugriff is not null, while an
        /// injected one is re-initialised with whatever was passed, including null.
        /// </summary>
        private void _InitialisiereAbfragenAusfuehrer()
        {
            if (this._AbfragenAusfuehrer == null)
            {
                _AbfragenAusfuehrer = _ErzeugeAbfragenAusfuehrer(_DbZugriff);
            }
            else
            {
                this._AbfragenAusfuehrer.Initialisiere(_DbZugriff);
            }
        }

        private static IAbfragenAusfuehrer _ErzeugeAbfragenAusfuehrer(IDbZugriff dbZugriff)
        {
            IAbfragenAusfuehrer abfragenAusfuehrer = DatenMapperFabrikBackendBasis.Erzeuge<IAbfragenAusfuehrer>();

            if (dbZugriff != null)
            {
                abfragenAusfuehrer.Initialisiere(dbZugriff);
            }

            return abfragenAusfuehrer;
        }

        private void _SetzeDenNamenDerTemporaerenTabelle()
        {
            // The GUID appended to the fixed prefix keeps names unique per run. The bare form
            // fills {0}, and the bracketed form fills {1} and Tabellenname.
            _TabellennameOhneKlammern = "__MengeKorrekturFuerLagerRetoure" + _Guid();
            Tabellenname = "[" + _TabellennameOhneKlammern + "]";
        }

        private void _ErstelleDieTemporaereTabelle(ServerParameter serverParameter)
        {
            string statement = _ErsetzeDenTabellenNamenIn(_SqlCreateTable);

            this._AbfragenAusfuehrer.FuehreStatementAus(
                serverParameter,
                statement, new IDataParameter[0],
                CommandType.Text);
        }

        private string _ErsetzeDenTabellenNamenIn(string statement)
        {
            statement = statement.Replace("{1}", Tabellenname);
            statement = statement.Replace("{0}", _TabellennameOhneKlammern);

            return statement;
        }

        private void _FuelleTempoaraereTabelle(ServerParameter serverParameter)
        {
            string sqlInsert = _ErsetzeDenTabellenNamenIn(_SqlInsert);

            _FuegePositionenInDieTemporaereTabelleEin(serverParameter, sqlInsert);
        }

        /// <summary>
        /// Only positions with Menge &gt;= 0 are inserted: zero is kept and negative values are
        /// skipped. For example, Menge 5, 0 and -2 give two rows.
        /// </summary>
        private void _FuegePositionenInDieTemporaereTabelleEin(ServerParameter serverParameter, string sqlInsert)
        {
            foreach (BuchungMengenKorrekturFuerLagerRetourenPosition position in _BuchungsParameter.Positionen.Where(x => x.Menge >= 0))
            {
                _FuegePositionEin(serverParameter, sqlInsert, position);
            }
        }

        /// <summary>
        /// Runs one INSERT per parameter array returned for the position; the current list builder
        /// returns exactly one.
        /// </summary>
        private void _FuegePositionEin(ServerParameter serverParameter, string sqlInsert, BuchungMengenKorrekturFuerLagerRetourenPosition position)
        {
            IEnumerable<IDataParameter[]> parameterList = _ErstelleParameterListeFuerBuchungsPositionen(serverParameter, position);

            foreach (IDataParameter[] dataParameter in parameterList)
            {
                _AbfragenAusfuehrer.FuehreStatementAus(serverParameter, sqlInsert, dataParameter, CommandType.Text);
            }
        }

        /// <summary>
        /// Wraps the single parameter set of a position in a list, so each position maps to one
        /// row.
        /// </summary>
        private IEnumerable<IDataParameter[]> _ErstelleParameterListeFuerBuchungsPositionen(ServerParameter serverParameter, BuchungMengenKorrekturFuerLagerRetourenPosition position)
        {
            IEnumerable<IDataParameter[]> toReturn = new List<IDataParameter[]>()
                                                     {
                                                         _ErzeugeParameter(serverParameter, position.KeyRvwp, position.Menge)
                                                     };
            return toReturn;
        }

        /// <summary>
        /// Mandant comes from the server parameters and is the same on every row; KeyRvwp and Menge
        /// come from the position.
        /// </summary>
        private IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, int keyRvwp, int menge)
        {
            return new IDataParameter[]
                   {
                       _AbfragenAusfuehrer.ErzeugeParameter("@Mandant", serverParameter.Mandant), 
                       _AbfragenAusfuehrer.ErzeugeParameter("@KeyRvwp", keyRvwp), 
                       _AbfragenAusfuehrer.ErzeugeParameter("@Menge", menge)
                   };
        }
    }
}

/*
 * Serves as the base for the wabe table builders. It owns the drop, create and insert SQL, the
 * executor and the table names, and ErstelleUndFuelleTemporaereTabelle runs the common sequence.
 * Derived classes supply the INSERT text, the table name and the loop that writes positions
 * through three abstract hooks. The SQL text is built once in the constructor, while the names are
 * set only during a run. LoescheTabelle later removes the table using the names from the latest
 * run.
 */
using System;
using System.Data;
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    // ReSharper disable once InconsistentNaming

    public abstract class WabeTabellenersteller<T1> : IWabeTabellenersteller<T1> where T1 : class, IBuchungsparameter
    {
        protected string _SqlDropTable;
        protected string _SqlCreateTable;
        protected string _SqlInsert;
        protected IDbZugriff _DbZugriff;
        protected IAbfragenAusfuehrer _AbfragenAusfuehrer;
        protected string _Tabellenname;
        protected string _TabellennameOhneKlammern;

        internal Func<IDbZugriff, IAbfragenAusfuehrer> _AbfragenAusfuehrerErzeuger = x => _ErzeugeAbfragenAusfuehrer(x);

        /// <summary>
        /// Both constructors build the SQL templates, which calls the abstract _ErstelleSqlInsert
        /// before any derived constructor body has run. Overrides must therefore not depend on
        /// fields set in their own constructor.
        /// </summary>
        protected WabeTabellenersteller()
        {
            _InitialisiereSQlStatements();
        }

        protected WabeTabellenersteller(IAbfragenAusfuehrer abfragenAusfuehrer)
        {
            _AbfragenAusfuehrer = abfragenAusfuehrer;
            _InitialisiereSQlStatements();
        }

        /// <summary>
        /// The create script is built from the drop text, so _ErstelleSqlDropTable has to run
        /// before _ErstelleSqlCreateTable.
        /// </summary>
        private void _InitialisiereSQlStatements()
        {
            _ErstelleSqlDropTable();
            _ErstelleSqlCreateTable();
            _ErstelleSqlInsert();
        }

        private void _ErstelleSqlDropTable()
        {
            // Looks the table up in the current database through OBJECT_ID on [dbo].[{0}] and
            // drops it through the bracketed {1}. On its own, this is the script LoescheTabelle
            // runs.
            this._SqlDropTable = @"
IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[{0}]') AND type in (N'U'))
   DROP TABLE dbo.{1}
";
        }

        private void _ErstelleSqlCreateTable()
        {
            // With the drop text in front, each create replaces a table of the same name. Every
            // derived insert writes into this one layout, and wabe_PCName (20 characters) and
            // wabe_Referenz (100) are NOT NULL, so inserts must supply them.
            this._SqlCreateTable = _SqlDropTable + @"
CREATE TABLE dbo.{1}
(
	wabe_PCName VARCHAR(20) NOT NULL,
	wabe_Referenz VARCHAR(100) NOT NULL,
	wabe_mandant TINYINT NOT NULL,
	wabe_von_key_Fili INT NOT NULL DEFAULT ((0)),
	wabe_an_key_fili INT NOT NULL DEFAULT ((0)),
	wabe_key_agru INT NULL,
	wabe_key_aaus TINYINT NULL,
	wabe_pos_ref TINYINT NOT NULL,
	wabe_menge NUMERIC(5, 0) NULL,
	wabe_budat DATETIME NULL,
	wabe_Status NUMERIC(3, 0) NULL,
	wabe_buchung_OK BIT NULL DEFAULT ((0)),
	wabe_Key_Pers INT NULL,
	wabe_bebw_nummer INT NULL,
	wabe_bkor_nummer INT NULL
)";
        }

        /// <summary>
        /// The parameter is not stored but handed on to the insert hook. The naming hook must run
        /// before any script is filled, which the order of these calls ensures.
        /// </summary>
        public void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff, T1 parameter)
        {
            _PrufeUndSpeichereParameter(dbZugriff, parameter);
            _Initialisiere();
            _SetzeDenNamenDerTemporaerenTabelle();
            _ErstelleDieTemporaereTabelle(serverParameter);
            _FuelleTempoaraereTabelle(serverParameter, parameter);
        }

        private void _PrufeUndSpeichereParameter(IDbZugriff dbZugriff, T1 parameter)
        {
            // Throws only for a null parameter; a null dbZugriff is stored and passed on.
            if (parameter == null)
                throw new ArgumentNullException("parameter");

            _DbZugriff = dbZugriff;
        }

        private void _Initialisiere()
        {
            _InitialisiereAbfragenAusfuehrer();
        }

        private void _InitialisiereAbfragenAusfuehrer()
        {
            // An injected executor is re-initialised on every run, while a factory-made one is
            // initialised only when dbZugriff is not null.
            if (this._AbfragenAusfuehrer == null)
            {
                _AbfragenAusfuehrer = _ErzeugeAbfragenAusfuehrer(_DbZugriff);
            }
            else
            {
                this._AbfragenAusfuehrer.Initialisiere(_DbZugriff);
            }
        }

        private void _ErstelleDieTemporaereTabelle(ServerParameter serverParameter)
        {
            string statement = _ErsetzeDenTabellenNamenIn(_SqlCreateTable);

            this._AbfragenAusfuehrer.FuehreStatementAus(
                serverParameter,
                statement, new IDataParameter[0],
                CommandType.Text);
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

        protected void _FuelleTempoaraereTabelle(ServerParameter serverParameter, T1 parameter)
        {
            string sqlInsert = _ErsetzeDenTabellenNamenIn(_SqlInsert);

            _FuegePositionInDieTemporaereTabelleEin(serverParameter, sqlInsert, parameter);
        }

        private string _ErsetzeDenTabellenNamenIn(string statement)
        {
            // Fills {1} with the bracketed name and {0} with the bare name, so it gives the
            // intended table only after the naming hook has run.
            statement = statement.Replace("{1}", Tabellenname);
            statement = statement.Replace("{0}", _TabellennameOhneKlammern);

            return statement;
        }

        public string Tabellenname
        {
            get { return _Tabellenname; }
            protected set { _Tabellenname = value; }
        }

        protected string _ErstelleSchluesselAus(int keyFili, int schluessel, int lfdNr)
        {
            string schluesselText = string.Format("{0}.0.0.{1}.{2}", keyFili, schluessel, lfdNr);

            return schluesselText;
        }

        /// <summary>
        /// Only meaningful after ErstelleUndFuelleTemporaereTabelle, since it reuses that run's
        /// names and executor. With the parameterless constructor the executor is still null before
        /// the first run.
        /// </summary>
        public void LoescheTabelle(ServerParameter serverParameter)
        {
            string statement = _ErsetzeDenTabellenNamenIn(_SqlDropTable);

            this._AbfragenAusfuehrer.FuehreStatementAus(
                serverParameter,
                statement, new IDataParameter[0],
                CommandType.Text);
        }

        /// <summary>
        /// Must assign _SqlInsert, with {1} for the table name; it runs during construction.
        /// </summary>
        protected abstract void _ErstelleSqlInsert();

        /// <summary>
        /// Must set _TabellennameOhneKlammern and Tabellenname, which every later script
        /// replacement reads.
        /// </summary>
        protected abstract void _SetzeDenNamenDerTemporaerenTabelle();

        /// <summary>
        /// Receives the insert text with the name already filled in and writes the parameter's
        /// positions through _AbfragenAusfuehrer.
        /// </summary>
        protected abstract void _FuegePositionInDieTemporaereTabelleEin(ServerParameter serverParameter, string sqlInsert, T1 parameter);
    }
}

/*
 * Creates a global temporary table for DispoEkKonditionen rows and fills it with one row per
 * position of the given booking parameters. ErstelleUndFuelleTemporaereTabelle is the only public
 * entry point. It runs its private steps in a fixed order: check and store the inputs, prepare the
 * query executor, pick a fresh name, run the drop-and-create script, then run one parameterised
 * INSERT per position. Each step reads fields set by the steps before it. Afterwards Tabellenname
 * holds the name callers use to query the table.
 */
using System;
using System.Data;
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class TabellenErstellerDispoEkKonditionen : ITabellenErstellerDispoEkKonditionen
    {
        /// <summary>
        /// {0} takes the bare name for the LIKE lookup in tempdb's sysobjects and {1} the bracketed
        /// name for DROP and CREATE, so a table left over under the same name is dropped first. The
        /// amount columns keep two decimal places and Kurs six.
        /// </summary>
        private const string _SqlCreateTable = @"
IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE TYPE = 'U' AND name LIKE '{0}')
   DROP TABLE dbo.{1}

CREATE TABLE dbo.{1}
(Mandant      TINYINT,
 Bestnr       INT,
 KeyAgru      INT,
 KeyAaus      TINYINT,
 LfdNr        SMALLINT,
 KeyFili      INT,
 PosRef       TINYINT,
 EkNetto      NUMERIC(11,2) NULL,
 EkBrutto     NUMERIC(11,2) NULL,
 EkLief       NUMERIC(11,2) NULL,
 EkKosten     NUMERIC(11,2) NULL,
 Kurs         NUMERIC(12,6) NULL,
 KeyAkez      INT NULL,
 KeyWpag      INT NULL)";

        /// <summary>
        /// Inserts one row per execution. The fourteen @-names must match those built in
        /// _ErzeugeParameter.
        /// </summary>
        private const string _SqlInsert = @"
INSERT dbo.{1} (Mandant, Bestnr, KeyAgru, KeyAaus, LfdNr, KeyFili, PosRef, EkNetto, EkBrutto, EkLief, EkKosten, Kurs, KeyAkez, KeyWpag) VALUES (@Mandant, @Bestnr, @KeyAgru, @KeyAaus, @LfdNr, @KeyFili, @PosRef, @EkNetto, @EkBrutto, @EkLief, @EkKosten, @Kurs, @KeyAkez, @KeyWpag)";

        private IAbfragenAusfuehrer _AbfragenAusfuehrer;
        private IDbZugriff _DbZugriff;
        private IBuchungsparameterDispoEkKonditionen _BuchungsParameter;
        private string _TabellennameOhneKlammern;
        /// <summary>
        /// Supplies the GUID that makes each table name unique. As an internal delegate it can be
        /// replaced within the assembly to get a fixed name.
        /// </summary>
        internal Func<Guid> _Guid = () => Guid.NewGuid();
        internal Func<IDbZugriff, IAbfragenAusfuehrer> _AbfragenAusfuehrerErzeuger = x => _ErzeugeAbfragenAusfuehrer(x);
        /// <summary>
        /// Bracketed name of the table from the latest run, e.g.
        /// [##DispoEkKonditionen&lt;guid&gt;]. It is null until the naming step has run.
        /// </summary>
        public string Tabellenname { get; private set; }

        public TabellenErstellerDispoEkKonditionen()
        {
        }

        /// <summary>
        /// An executor passed in here is kept and re-initialised with the database access on each
        /// run instead of being taken from the factory.
        /// </summary>
        public TabellenErstellerDispoEkKonditionen(IAbfragenAusfuehrer abfragenAusfuehrer)
        {
            _AbfragenAusfuehrer = abfragenAusfuehrer;
        }

        public void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff, IBuchungsparameterDispoEkKonditionen parameter)
        {
            _PrufeUndSpeichereParameter(dbZugriff, parameter);
            _InitialisiereAbfragenAusfuehrer();
            _SetzeDenNamenDerTemporaerenTabelle();
            _ErstelleDieTemporaereTabelle(serverParameter);
            _FuelleTempoaraereTabelle(serverParameter);
        }

        /// <summary>
        /// Only the parameters are checked; a null dbZugriff is accepted and stored as is.
        /// </summary>
        private void _PrufeUndSpeichereParameter(IDbZugriff dbZugriff, IBuchungsparameterDispoEkKonditionen parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException("parameter");

            _DbZugriff = dbZugriff;
            _BuchungsParameter = parameter;
        }

        /// <summary>
        /// Creates the executor through the factory when none exists, otherwise re-initialises the
        /// existing one, so one instance can serve several runs.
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

        private void _SetzeDenNamenDerTemporaerenTabelle()
        {
            // The ## prefix makes SQL Server create a global temporary table in tempdb. The
            // appended GUID, in its 36-character hyphenated form, keeps names from different runs
            // apart.
            _TabellennameOhneKlammern = "##DispoEkKonditionen" + _Guid();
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

        /// <summary>
        /// Takes an executor from DatenMapperFabrikBackendBasis and initialises it only when
        /// database access is given; with null it comes back uninitialised.
        /// </summary>
        private static IAbfragenAusfuehrer _ErzeugeAbfragenAusfuehrer(IDbZugriff dbZugriff)
        {
            IAbfragenAusfuehrer abfragenAusfuehrer = DatenMapperFabrikBackendBasis.Erzeuge<IAbfragenAusfuehrer>();

            if (dbZugriff != null)
            {
                abfragenAusfuehrer.Initialisiere(dbZugriff);
            }

            return abfragenAusfuehrer;
        }

        private void _FuelleTempoaraereTabelle(ServerParameter serverParameter)
        {
            string sqlInsert = _ErsetzeDenTabellenNamenIn(_SqlInsert);

            _FuegePositionInDieTemporaereTabelleEin(serverParameter, sqlInsert);
        }

        /// <summary>
        /// Uses plain Replace rather than string.Format, so only the literal {1} and {0} markers
        /// change.
        /// </summary>
        private string _ErsetzeDenTabellenNamenIn(string statement)
        {
            statement = statement.Replace("{1}", Tabellenname);
            statement = statement.Replace("{0}", _TabellennameOhneKlammern);

            return statement;
        }

        /// <summary>
        /// One INSERT round trip per position, in the order of Positionen. With no positions the
        /// table exists but stays empty.
        /// </summary>
        private void _FuegePositionInDieTemporaereTabelleEin(ServerParameter serverParameter, string sqlInsert)
        {
            foreach (BuchungsparameterDispoEkKonditionenPosition position in _BuchungsParameter.Positionen)
            {
                _AbfragenAusfuehrer.FuehreStatementAus(
                    serverParameter,
                    sqlInsert,
                    _ErzeugeParameter(serverParameter, position),
                    CommandType.Text);
            }
        }

        /// <summary>
        /// The first five values come from the booking header and repeat on every row; the rest
        /// come from the position. For example, two positions give two rows with the same Bestnr
        /// and LfdNr but their own KeyFili and amounts.
        /// </summary>
        private IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, BuchungsparameterDispoEkKonditionenPosition position)
        {
            return new IDataParameter[]
            {
                _AbfragenAusfuehrer.ErzeugeParameter("@Mandant", serverParameter.Mandant), 
                _AbfragenAusfuehrer.ErzeugeParameter("@Bestnr", this._BuchungsParameter.BestNr), 
                _AbfragenAusfuehrer.ErzeugeParameter("@KeyAgru", this._BuchungsParameter.KeyAgru), 
                _AbfragenAusfuehrer.ErzeugeParameter("@KeyAaus", this._BuchungsParameter.KeyAaus), 
                _AbfragenAusfuehrer.ErzeugeParameter("@LfdNr", this._BuchungsParameter.LfdNr), 
                _AbfragenAusfuehrer.ErzeugeParameter("@KeyFili", position.KeyFili), 
                _AbfragenAusfuehrer.ErzeugeParameter("@PosRef", position.PosRef), 
                _AbfragenAusfuehrer.ErzeugeParameter("@EkNetto", position.EkNetto), 
                _AbfragenAusfuehrer.ErzeugeParameter("@EkBrutto", position.EkBrutto), 
                _AbfragenAusfuehrer.ErzeugeParameter("@EkLief", position.EkLief), 
                _AbfragenAusfuehrer.ErzeugeParameter("@EkKosten", position.EkKosten), 
                _AbfragenAusfuehrer.ErzeugeParameter("@Kurs", position.Kurs), 
                _AbfragenAusfuehrer.ErzeugeParameter("@KeyAkez", position.KeyAkez), 
                _AbfragenAusfuehrer.ErzeugeParameter("@KeyWpag", position.KeyWpag)
            };
        }
    }
}

using System;
using System.Data;
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>Erzeugt die temporäre Tabelle für einen Aufruf von WePreisAenderung.</summary>
    public class TabellenerstellerWePreisAenderung
        : ITabellenerstellerWePreisAenderung
    {
        #region SqlCreateTable
        /// <summary>
        /// {0} is the name without brackets, used for the lookup in tempdb's sysobjects; {1} is the
        /// bracketed name. Kurs keeps six decimal places, and the amounts keep two.
        /// </summary>
        private const String _SqlCreateTable = @"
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
 KeyWpag      INT)";
        #endregion
        #region SqlInsert
        /// <summary>
        /// The column list and the VALUES list run in the same order, and each parameter has the
        /// name of its column.
        /// </summary>
        private const String _SqlInsert = @"
INSERT {1} (KeyFili, PosRef, EkLief, Kurs, EkNetto, EkBrutto, EkKosten, VkSollBrutto, KeyWpag) VALUES (@KeyFili, @PosRef, @EkLief, @Kurs, @EkNetto, @EkBrutto, @EkKosten, @VkSollBrutto, @KeyWpag)";
        #endregion
        #region Felder
        /// <summary>Die Implementierung zur Ausführung von Sql-Abfragen.</summary>
        private IAbfragenAusfuehrer _AbfragenAusfuehrer;
        /// <summary>Der Datenbankzugriff, wird der AbfragenAusfuehrer nachgereicht, ist es nicht notwendig.</summary>
        private IDbZugriff _DbZugriff;
        /// <summary>Die Buchungsparameter.</summary>
        private IBuchungsparameterWePreisAenderung _BuchungsParameter;
        /// <summary>Der Name der temporären Tabelle ohne eckige Klammern für das _SqlCreateTable-Statement.</summary>
        private String _TabellennameOhneKlammern;
        #endregion
        #region Eigenschaften
        /// <summary>Der Name der temporären Tabelle.</summary>
        public String Tabellenname { get; private set; }
        #endregion
        #region Experimentelle Eigenschaften
        /// <summary>Der Zugriff auf den Guid. Nicht als readonly ausgeführt, da es sonst nicht mockbar ist!</summary>
        internal Func<Guid> _Guid = () => Guid.NewGuid();

        /// <summary>Der Zugriff auf den Ersteller des AbfragenAusfuehrer. Nicht als readonly ausgeführt, da es sonst nicht mockbar ist!</summary>
        internal Func<IDbZugriff, IAbfragenAusfuehrer> _AbfragenAusfuehrerErzeuger = x => _ErzeugeAbfragenAusfuehrer(x);
        #endregion
        #region Methoden

        /// <summary>Legt eine Instanz der Klasse TabellenerstellerWePreisAenderung an.</summary>
        public TabellenerstellerWePreisAenderung()
        {
        }

        /// <summary>Instanziiert die Klasse TabellenerstellerWePreisAenderung.</summary>
        /// <param name="abfragenAusfuehrer">Die Instanz des AbfragenAusfuehrers.</param>
        public TabellenerstellerWePreisAenderung(IAbfragenAusfuehrer abfragenAusfuehrer)
        {
            // An executor passed here is kept and is bound to the database access of each later
            // call.
            _AbfragenAusfuehrer = abfragenAusfuehrer;
        }

        /// <summary>Erzeugt die temporäre Tabelle mit sämtlichen erwartenden Informationen.</summary>
        /// <param name="serverParameter">Die ServerParameter.</param>
        /// <param name="dbZugriff">Der Datenbankzugriff, kann ggf. auch später in den AbfragenAusführer eingetragen werden.</param>
        /// <param name="parameter">Die Buchungsparameter.</param>
        public void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff,
            IBuchungsparameterWePreisAenderung parameter)
        {
            // Validation comes first so a null argument throws before any table exists. The name
            // must be set before the create and insert statements, because both substitute it.
            _PrufeUndSpeichereParameter(dbZugriff, parameter);
            _InitialisiereAbfragenAusfuehrer();
            _SetzeDenNamenDerTemporaerenTabelle();
            _ErstelleDieTemporaereTabelle(serverParameter);
            _FuelleTempoaraereTabelle(serverParameter);
        }

        /// <summary>Prüft die Aufrufparameter, wenn sie nicht korrekt sind, wird eine Exception geworfen.</summary>
        /// <param name="dbZugriff">Der Datenbankzugriff.</param>
        /// <param name="parameter">Die Buchungsparameter.</param>
        private void _PrufeUndSpeichereParameter(IDbZugriff dbZugriff, IBuchungsparameterWePreisAenderung parameter)
        {
            // Only the parameter object itself is checked. An empty Positionen still creates the
            // table, which then stays empty.
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            _DbZugriff = dbZugriff;
            _BuchungsParameter = parameter;
        }

        /// <summary>Initialisiert den AbfragenAusfuehrer.</summary>
        private void _InitialisiereAbfragenAusfuehrer()
        {
            if (_AbfragenAusfuehrer == null)
            {
                _AbfragenAusfuehrer = _ErzeugeAbfragenAusfuehrer(_DbZugriff);
            }
            else
            {
                // The injected executor is bound to the access of this call, and _DbZugriff is
                // passed on as it is.
                _AbfragenAusfuehrer.Initialisiere(_DbZugriff);
            }
        }

        /// <summary>Setzt den Namen der temporären Tabelle.</summary>
        private void _SetzeDenNamenDerTemporaerenTabelle()
        {
            // The name has 18 + 36 = 54 characters. The ## prefix makes the table visible to other
            // sessions, and the Guid keeps concurrent calls apart. Each call picks a new name.
            _TabellennameOhneKlammern = "##WePreisAenderung" + _Guid();
            // The hyphens in the Guid require the bracketed form in the statements.
            Tabellenname = "[" + _TabellennameOhneKlammern + "]";
        }

        /// <summary>Erzeugt die temporäre Tabelle in der Datenbank.</summary>
        private void _ErstelleDieTemporaereTabelle(ServerParameter serverParameter)
        {
            var sql = _ErsetzeDenTabellenNamenIn(_SqlCreateTable);
            // The drop and the create run together as one statement without parameters.
            _AbfragenAusfuehrer.FuehreStatementAus(serverParameter, sql, new IDataParameter[] {}, CommandType.Text);
        }

        /// <summary>Erzeugt die Instanz des Abfragen-Ausführers mit Hilfe des Dependency-Injection-Frameworks.</summary>
        /// <param name="dbZugriff">Optional der Datenbankzugriff der evtl. später erst bekannt ist.</param>
        /// <returns>Die neue Instanz des AbfragenAusfuehrers.</returns>
        private static IAbfragenAusfuehrer _ErzeugeAbfragenAusfuehrer(IDbZugriff dbZugriff)
        {
            // The executor is bound only when a database access is known.
            var abfragenAusfuehrer = DatenMapperFabrikBackendBasis.Erzeuge<IAbfragenAusfuehrer>();
            if (dbZugriff != null)
            {
                abfragenAusfuehrer.Initialisiere(dbZugriff);
            }
            return abfragenAusfuehrer;
        }

        /// <summary>Füllt die temporäre Tabelle.</summary>
        /// <param name="serverParameter">Die Server Parameter.</param>
        private void _FuelleTempoaraereTabelle(ServerParameter serverParameter)
        {
            // The insert text is built once and reused for every position.
            var sqlInsert = _ErsetzeDenTabellenNamenIn(_SqlInsert);
            _FuegePositionInDieTemporaereTabelleEin(serverParameter, sqlInsert, _BuchungsParameter);
        }

        /// <summary>Ersetzt den Tabellenname im übergebenen SQL-String.</summary>
        /// <param name="statement">Der SQL-String mit den Platzhaltern "{0}" und "{1}" für den Tabellennamen.</param>
        /// <returns>Der SQL-String mit gesetztem Tabellenname.</returns>
        private String _ErsetzeDenTabellenNamenIn(String statement)
        {
            // Guid's default format contains no braces, so the order of the two replacements does
            // not change the result.
            statement = statement.Replace("{1}", Tabellenname);
            statement = statement.Replace("{0}", _TabellennameOhneKlammern);
            return statement;
        }

        /// <summary>Fügt eine Position in die temporäre Tabelle ein.</summary>
        /// <param name="serverParameter">Die Server Parameter.</param>
        /// <param name="sqlInsert">Das SQL-Insert-Statement.</param>
        /// <param name="parameter">Der Vorbereitungsparameter.</param>
        private void _FuegePositionInDieTemporaereTabelleEin(ServerParameter serverParameter, String sqlInsert,
            IBuchungsparameterWePreisAenderung parameter)
        {
            // One statement runs per position, so the number of round trips equals the number of
            // positions.
            foreach (var position in parameter.Positionen)
            {
                _AbfragenAusfuehrer.FuehreStatementAus(serverParameter, sqlInsert,
                    _ErzeugeParameter(position), CommandType.Text);
            }
        }

        /// <summary>Erzeugt die Parameter für den aktuellen Aufruf.</summary>
        /// <param name="parameter">Die zu speichernden Parameter.</param>
        /// <returns>Die Liste der Datenparameter.</returns>
        private IDataParameter[] _ErzeugeParameter(BuchungsparameterWePreisAenderungPosition parameter)
        {
            // Each name must match a placeholder in _SqlInsert.
            return new[]
            {
                _AbfragenAusfuehrer.ErzeugeParameter("@KeyFili", parameter.KeyFili),
                _AbfragenAusfuehrer.ErzeugeParameter("@PosRef", parameter.PosRef),
                _AbfragenAusfuehrer.ErzeugeParameter("@EkLief", parameter.EkLief),
                _AbfragenAusfuehrer.ErzeugeParameter("@Kurs", parameter.Kurs),
                _AbfragenAusfuehrer.ErzeugeParameter("@EkNetto", parameter.EkNetto),
                _AbfragenAusfuehrer.ErzeugeParameter("@EkBrutto", parameter.EkBrutto),
                _AbfragenAusfuehrer.ErzeugeParameter("@EkKosten", parameter.EkKosten),
                _AbfragenAusfuehrer.ErzeugeParameter("@VkSollBrutto", parameter.VkSollBrutto),
                _AbfragenAusfuehrer.ErzeugeParameter("@KeyWpag", parameter.KeyWpag),
            };
        }
        #endregion
    }
}

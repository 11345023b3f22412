/*
 * Reads and writes rows of dbo.kond for one mandant through the inherited DatenMapper<Kond>. Each
 * row is identified by mandant and kond_key_kond, while kond_kond is a code that can be changed.
 * Besides the SQL texts, the key check, the record conversion and the parameter arrays, the class
 * proposes the next free numeric code through _SqlSelectMaxKennzeichen and HoleNeuesKennzeichen.
 * After validation it puts the key of an inserted element into the message object.
 */
using System;
using System.Data;
using System.Globalization;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Funktionen für den Zugriff auf die Tabelle Kond.
    /// </summary>
    public class KondMapper : DatenMapper<Kond>, IKondMapper
    {
        #region Fields

        /// <summary>
        /// Sql für die Ermittlung des nächsten verfügbaren Kennzeichens.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        #endregion Fields

        /// <summary>
        /// Fügt zusätzliche Sql Statements hinzu.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list returns only the mandant column, one row per entry of the requested
            // mandant.
            _SqlSelectKurzliste = "SELECT kond_mandant FROM dbo.kond WHERE kond_mandant = @Mandant";
            // Finds the smallest purely numeric code of the mandant below 999999 whose successor
            // is not used yet; the first PATINDEX test excludes codes containing letters, which
            // reduces the OR branch to the numeric limit. The successor is looked up as plain
            // decimal text of at most six characters. Codes 1, 2, 3 and 7 give candidates 3 and 7,
            // because 4 and 8 are free, so MIN returns 3; with no candidate, ISNULL yields 0.
            _SqlSelectMaxKennzeichen =
@"
SELECT ISNULL(MIN(CONVERT(INT, kond_kond)), 0)     
  FROM dbo.kond
 WHERE kond_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', kond_kond) = 0  
   AND (PATINDEX('%[A-Za-z]%', kond_kond) > 0 OR CONVERT(INT, kond.kond_kond) < 999999)
   AND NOT EXISTS(SELECT kond_mandant FROM dbo.kond A WHERE A.kond_mandant = kond.kond_mandant AND A.kond_kond = CONVERT(VARCHAR(6), CONVERT(INT, kond.kond_kond) + 1))";
        }

        /// <summary>
        /// Ermittelt das nächste verfügbare Kennzeichen.
        /// </summary>
        /// <returns>Elementliste.</returns>
        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            // The query needs only the mandant, taken from the server parameters.
            var parameter = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)
            };

            // ISNULL in the query guarantees an integer, so the cast never meets a NULL; for codes
            // 1, 2, 3 and 7 the value is 3.
            var maxKond = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameter, CommandType.Text);
            // The proposal is one above the start of the gap: 3 becomes 4, and a mandant without
            // numeric codes gets 1.
            ++maxKond;

            // Invariant culture makes the digits independent of the server's culture settings.
            return maxKond.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Setzt die aktuellen Fehlermeldungen für das übergebenen Element.
        /// </summary>
        /// <param name="element">Datenobjekt.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Kond element)
        {
            // Replaces any earlier messages with a fresh KondPruefung result.
            AktuelleFehlermeldungen = new KondPruefung().Pruefe(element);

            // The key is passed back only for elements with status Eingefuegt; a kond_key_kond of
            // 42 becomes the text "42".
            if (element.Status == ElementStatus.Eingefuegt)
            {
                AktuelleFehlermeldungen.EingefuegterSchluessel = element.kond_key_kond.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Fügt generierte Sql Statements hinzu.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Single rows, updates and deletes are addressed by kond_mandant and kond_key_kond;
            // the update may change kond_kond, kond_bez and kond_rabatt but never the key.
            _SqlSelectAlle = "SELECT * FROM dbo.kond WHERE kond_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.kond "
    + "WHERE kond_mandant = @KondMandant "
    + "  AND kond_key_kond = @KondKeyKond"; _SqlDelete = "DELETE FROM dbo.kond "
    + "WHERE kond_mandant = @KondMandant "
    + "  AND kond_key_kond = @KondKeyKond"; _SqlUpdate = ""
    + " UPDATE dbo.kond "
    + "   SET kond_kond = @KondKond,"
    + "       kond_bez = @KondBez,"
    + "       kond_rabatt = @KondRabatt,"
    + "       kond_editor = @KondEditor,"
    + "       kond_editdat = @KondEditdat "
    + "WHERE kond_mandant = @KondMandant "
    + "  AND kond_key_kond = @KondKeyKond"; _SqlInsert = ""
    + "INSERT dbo.kond ("
    + "    kond_mandant,"
    + "    kond_key_kond,"
    + "    kond_kond,"
    + "    kond_bez,"
    + "    kond_rabatt,"
    + "    kond_editor,"
    + "    kond_editdat"
    + ") VALUES ("
    + "    @KondMandant,"
    + "    @KondKeyKond,"
    + "    @KondKond,"
    + "    @KondBez,"
    + "    @KondRabatt,"
    + "    @KondEditor,"
    + "    @KondEditdat"
    + ")"; _SqlDeleteFuerFilter = "DELETE FROM dbo.kond WHERE kond_mandant = @Mandant";
        }

        /// <summary>
        /// Prüft die Schlüsselfelder des übergebenen Datenobjektes.
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt.</param>
        protected override void _PruefeSchluesselFelder(Kond element)
        {
            // Only the mandant is checked, so a kond_key_kond of 0 passes.
            if (element.kond_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erzeugt ein Datenobjekt aus dem übergebenen Datensatz.
        /// </summary>
        /// <param name="datensatz">Zu konvertierender Datensatz.</param>
        /// <returns>Datenobjekt.</returns>
        public override Kond ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new Kond();

            // Mandant is read as byte, the key as int and the discount as decimal, the types the
            // Kond properties receive.
            element.kond_mandant = _ErmittleWert<byte>(datensatz, "kond_mandant");
            element.kond_key_kond = _ErmittleWert<int>(datensatz, "kond_key_kond");
            element.kond_kond = _ErmittleWert<string>(datensatz, "kond_kond");
            element.kond_bez = _ErmittleWert<string>(datensatz, "kond_bez");
            element.kond_rabatt = _ErmittleWert<decimal>(datensatz, "kond_rabatt");
            element.kond_editor = _ErmittleWert<short>(datensatz, "kond_editor");
            element.kond_editdat = _ErmittleWert<DateTime>(datensatz, "kond_editdat");

            // Sets the Geladen status on every object built from a record.
            element.Status = ElementStatus.Geladen;

            return element;
        }

        /// <summary>
        /// Erstellt eine Parameterliste des übergebenen Datenobjektes für die Speicherung.
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt.</param>
        /// <returns>Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kond element)
        {
            // Supplies all seven placeholders of _SqlInsert and _SqlUpdate under exactly the names
            // used there.
            return new IDataParameter[] 
            { 
                Abfragen.ErzeugeParameter("@KondMandant", element.kond_mandant),
                Abfragen.ErzeugeParameter("@KondKeyKond", element.kond_key_kond),
                Abfragen.ErzeugeParameter("@KondKond", element.kond_kond),
                Abfragen.ErzeugeParameter("@KondBez", element.kond_bez),
                Abfragen.ErzeugeParameter("@KondRabatt", element.kond_rabatt),
                Abfragen.ErzeugeParameter("@KondEditor", element.kond_editor),
                Abfragen.ErzeugeParameter("@KondEditdat", element.kond_editdat)
            };
        }

        /// <summary>
        /// Erstellt eine Parameterliste des übergebenen Datenobjektes für die Löschung.
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt.</param>
        /// <returns>Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kond element)
        {
            // Only the two key columns, matching _SqlDelete and _SqlSelectEinen.
            return new IDataParameter[] 
            { 
                Abfragen.ErzeugeParameter("@KondMandant", element.kond_mandant),
                Abfragen.ErzeugeParameter("@KondKeyKond", element.kond_key_kond)
            };
        }
    }
}

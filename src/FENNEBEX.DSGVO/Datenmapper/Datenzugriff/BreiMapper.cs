using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System;
using System.Data;
using System.Globalization;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Mapper for dbo.brei. Every statement is restricted to one mandant.
    /// </summary>
    public class BreiMapper : ElvoNex.Datenzugriff.DatenMapper<GlobaleDefinitionen.Brei>, ElvoNex.Datenzugriff.IBreiMapper
    {
        private string _SqlSelectMaxKennzeichen;

        /// <summary>
        /// Definiert die Sql-Statements, die nicht generiert werden können, die aber auch nicht modul- oder kachelspezifisch
        /// sind. Solche Statements müssen in einer erweiterten Mapper-Klasse von Hand hinzugefügt werden.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Kurzliste
            _SqlSelectKurzliste =
                @"SELECT brei_mandant FROM dbo.brei WHERE brei_mandant = @Mandant";

            // Returns the smallest numeric code below 999999 whose successor is not yet used for
            // the mandant, or 0 if there is none. Codes containing letters are ignored. Example:
            // codes 5, 6 and 9 give 6, since 7 is free. The successor is compared as plain decimal
            // text, so "07" does not count as the successor of 6.
            _SqlSelectMaxKennzeichen =
                "\r\n" +
                "SELECT ISNULL(MIN(CONVERT(INT, brei_brei)), 0)     \r\n" +
                "  FROM dbo.brei   \r\n" +
                " WHERE brei_mandant = @Mandant     \r\n" +
                "   AND PATINDEX('%[A-Za-z]%', brei_brei) = 0  \r\n" +
                "   AND (PATINDEX('%[A-Za-z]%', brei_brei) > 0 OR CONVERT(INT, brei.brei_brei) < 999999)\r\n" +
                "   AND NOT EXISTS(SELECT brei_mandant from dbo.brei A where A.brei_mandant = brei.brei_mandant AND A.brei_brei = CONVERT(VARCHAR(6), CONVERT(INT, brei.brei_brei) + 1))";
        }

        // Hilfsmethoden
        public string HoleNeuesKennzeichen(GlobaleDefinitionen.ServerParameter serverParameter)
        {
            IDataParameter[] parameterListe = new IDataParameter[1];
            parameterListe[0] = Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant);

            // The cast needs an INT scalar, which CONVERT and ISNULL(…, 0) ensure even when no row
            // matches.
            int maxWert = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameterListe, CommandType.Text);

            // Adding one gives the first free code: 6 becomes "7", and 0 becomes "1". Only values
            // below 999999 qualify, so the result is at most 999999 and fits six characters.
            maxWert++;

            return maxWert.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Überprüft das ganze Objekt auf Fehler und ergänzt die Liste der Fehler in Abhängigkeit von der Art des Upload
        /// im Fehlerdetail-Element des Elementes vom Typ GlobaleDefinitionen.Brei
        /// </summary>
        /// <param name="element">Zu prüfendes Element</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Brei element)
        {
            // Prüfung des Ganzen
            AktuelleFehlermeldungen = new BreiPruefung().Pruefe(element);

            // Falls das Element eingefügt wurde, Schlüssel des eingefügten Elements als Text anhängen
            if (element.Status == ElementStatus.einfuegen)
            {
                // Invariant culture keeps the key free of group separators, e.g. "12345".
                AktuelleFehlermeldungen.EingefuegterSchluessel = element.brei_key_brei.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Definiert die Sql-Statements, die generiert wurden.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Laden
            _SqlSelectAlle =
                @"SELECT * FROM dbo.brei WHERE brei_mandant = @Mandant";

            // Single-row statements use the @Brei… names from the parameter lists, while list
            // statements use @Mandant.
            _SqlSelectEinen =
                "SELECT * FROM dbo.brei WHERE brei_mandant = @BreiMandant " +
                "  AND brei_key_brei = @BreiKeyBrei";

            // Löschen
            _SqlDelete =
                "DELETE FROM dbo.brei WHERE brei_mandant = @BreiMandant " +
                "  AND brei_key_brei = @BreiKeyBrei";

            // Ändern (Update)
            _SqlUpdate =
                " UPDATE dbo.brei " +
                "   SET brei_brei = @BreiBrei, " +
                "       brei_bez = @BreiBez, " +
                "       brei_editor = @BreiEditor, " +
                "       brei_editdat = @BreiEditdat" +
                " WHERE brei_mandant = @BreiMandant " +
                "  AND brei_key_brei = @BreiKeyBrei";

            // Einfügen (Insert)
            _SqlInsert =
                "INSERT dbo.brei (" +
                "brei_mandant, " +
                "brei_key_brei, " +
                "brei_brei, " +
                "brei_bez, " +
                "  brei_editor, " +
                "  brei_editdat" +
                ") VALUES (" +
                "@BreiMandant, " +
                "@BreiKeyBrei, " +
                "@BreiBrei, " +
                "@BreiBez, " +
                "  @BreiEditor, " +
                "  @BreiEditdat" +
                ")";

            _SqlDeleteFuerFilter =
                @"DELETE FROM dbo.brei WHERE brei_mandant = @Mandant";
        }

        /// <summary>
        /// Überprüft, ob die Schlüssel des übergebenen Elementes stimmig sind, im Fehlerfall wird eine Exception ausgelöst.
        /// </summary>
        /// <param name="element">Zu überprüfendes Element</param>
        protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Brei element)
        {
            // Only the mandant is checked, so a key of zero passes.
            if (element.brei_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }


        /// <summary>
        /// Erstellt aus einer Zeile des übergebenen Datensatzes ein Element
        /// </summary>
        /// <param name="datensatz">Zeile mit Daten des Elementes</param>
        /// <returns>Erstelltes Element</returns>
        public override GlobaleDefinitionen.Brei ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            GlobaleDefinitionen.Brei element = new GlobaleDefinitionen.Brei();
            element.brei_mandant = _ErmittleWert<byte>(datensatz, "brei_mandant");
            element.brei_key_brei = _ErmittleWert<int>(datensatz, "brei_key_brei");
            element.brei_brei = _ErmittleWert<string>(datensatz, "brei_brei");
            element.brei_bez = _ErmittleWert<string>(datensatz, "brei_bez");
            element.brei_editor = _ErmittleWert<short>(datensatz, "brei_editor");
            element.brei_editdat = _ErmittleWert<DateTime>(datensatz, "brei_editdat");
            // A freshly loaded element is marked as unchanged.
            element.Status = ElementStatus.aktuell;

            return element;
        }

        /// <summary>
        /// Erstellt das Array der Sql-Parameter für das Element element zum Speichern
        /// </summary>
        /// <param name="element">Das Element, das gespeichert werden soll</param>
        /// <returns>Array mit den Parametern für das Statement</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Brei element)
        {
            // The same six parameters serve insert and update. Update uses mandant and key only in
            // its WHERE clause, so it cannot change them.
            IDataParameter[] parameterListe = new IDataParameter[6];
            parameterListe[0] = Abfragen.ErzeugeParameter("@BreiMandant", element.brei_mandant);
            parameterListe[1] = Abfragen.ErzeugeParameter("@BreiKeyBrei", element.brei_key_brei);
            parameterListe[2] = Abfragen.ErzeugeParameter("@BreiBrei", element.brei_brei);
            parameterListe[3] = Abfragen.ErzeugeParameter("@BreiBez", element.brei_bez);
            parameterListe[4] = Abfragen.ErzeugeParameter("@BreiEditor", element.brei_editor);
            parameterListe[5] = Abfragen.ErzeugeParameter("@BreiEditdat", element.brei_editdat);

            return parameterListe;
        }

        /// <summary>
        /// Erstellt das Array der Sql-Parameter für das Element element zum Löschen
        /// </summary>
        /// <param name="element">Das Element, das gelöscht werden soll</param>
        /// <returns>Array mit den Parametern für das Statement</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Brei element)
        {
            // Contains only the two key columns that the delete statement refers to.
            IDataParameter[] parameterListe = new IDataParameter[2];
            parameterListe[0] = Abfragen.ErzeugeParameter("@BreiMandant", element.brei_mandant);
            parameterListe[1] = Abfragen.ErzeugeParameter("@BreiKeyBrei", element.brei_key_brei);

            return parameterListe;
        }
    }
}

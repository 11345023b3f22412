using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;
using System;
using System.Data;
using System.Globalization;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Mapper for dbo.anla. Every statement is restricted to one mandant.
    /// </summary>
    public class AnlaMapper : ElvoNex.Datenzugriff.DatenMapper<GlobaleDefinitionen.Anla>, ElvoNex.Datenzugriff.IAnlaMapper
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
                @"SELECT anla_mandant FROM dbo.anla WHERE anla_mandant = @Mandant";

            // Returns the smallest numeric code below 999999 whose successor is not yet used for
            // the mandant, or 0 if there is none. Codes containing letters are skipped. Example:
            // codes 1, 2, 3 and 7 give 3, since 4 is free. The successor is compared as plain
            // decimal text, so "04" does not count as the successor of 3.
            _SqlSelectMaxKennzeichen =
                "\r\n" +
                "SELECT ISNULL(MIN(CONVERT(INT, anla_anla)), 0)     \r\n" +
                "  FROM dbo.anla   \r\n" +
                " WHERE anla_mandant = @Mandant     \r\n" +
                "   AND PATINDEX('%[A-Za-z]%', anla_anla) = 0  \r\n" +
                "   AND (PATINDEX('%[A-Za-z]%', anla_anla) > 0 OR CONVERT(INT, anla.anla_anla) < 999999)\r\n" +
                "   AND NOT EXISTS(SELECT anla_mandant from dbo.anla A where A.anla_mandant = anla.anla_mandant AND A.anla_anla = CONVERT(VARCHAR(6), CONVERT(INT, anla.anla_anla) + 1))";
        }

        // Hilfsmethoden
        public string HoleNeuesKennzeichen(GlobaleDefinitionen.ServerParameter serverParameter)
        {
            IDataParameter[] parameterListe = new IDataParameter[1];
            parameterListe[0] = Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant);

            // The cast needs an INT scalar, which CONVERT and ISNULL(…, 0) ensure even when no row
            // matches.
            int maxWert = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameterListe, CommandType.Text);

            // Adding one gives the first free code: 3 becomes "4", and 0 becomes "1". Only values
            // below 999999 qualify, so the result is at most 999999 and fits six characters.
            maxWert++;

            return maxWert.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Überprüft das ganze Objekt auf Fehler und ergänzt die Liste der Fehler in Abhängigkeit von der Art des Upload
        /// im Fehlerdetail-Element des Elementes vom Typ GlobaleDefinitionen.Anla
        /// </summary>
        /// <param name="element">Zu prüfendes Element</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Anla element)
        {
            // Prüfung des Ganzen
            AktuelleFehlermeldungen = new AnlaPruefung().Pruefe(element);

            // Falls das Element eingefügt wurde, Schlüssel des eingefügten Elements als Text anhängen
            if (element.Status == ElementStatus.einfuegen)
            {
                // Invariant culture keeps the key free of group separators, e.g. "12345".
                AktuelleFehlermeldungen.EingefuegterSchluessel = element.anla_key_anla.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Definiert die Sql-Statements, die generiert wurden.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Laden
            _SqlSelectAlle =
                @"SELECT * FROM dbo.anla WHERE anla_mandant = @Mandant";

            // Single-row statements use the @Anla… names from the parameter lists, while list
            // statements use @Mandant.
            _SqlSelectEinen =
                "SELECT * FROM dbo.anla WHERE anla_mandant = @AnlaMandant " +
                "  AND anla_key_anla = @AnlaKeyAnla";

            // Löschen
            _SqlDelete =
                "DELETE FROM dbo.anla WHERE anla_mandant = @AnlaMandant " +
                "  AND anla_key_anla = @AnlaKeyAnla";

            // Ändern (Update)
            _SqlUpdate =
                " UPDATE anla " +
                "   SET anla_anla = @AnlaAnla, " +
                "       anla_bez = @AnlaBez, " +
                "       anla_editor = @AnlaEditor, " +
                "       anla_editdat = @AnlaEditdat" +
                " WHERE anla_mandant = @AnlaMandant " +
                "  AND anla_key_anla = @AnlaKeyAnla";

            // Einfügen (Insert)
            _SqlInsert =
                "INSERT dbo.anla (" +
                "anla_mandant, " +
                "anla_key_anla, " +
                "anla_anla, " +
                "anla_bez, " +
                "  anla_editor, " +
                "  anla_editdat" +
                ") VALUES (" +
                "@AnlaMandant, " +
                "@AnlaKeyAnla, " +
                "@AnlaAnla, " +
                "@AnlaBez, " +
                "  @AnlaEditor, " +
                "  @AnlaEditdat" +
                ")";

            _SqlDeleteFuerFilter =
                @"DELETE FROM dbo.anla WHERE anla_mandant = @Mandant";
        }

        /// <summary>
        /// Überprüft, ob die Schlüssel des übergebenen Elementes stimmig sind, im Fehlerfall wird eine Exception ausgelöst.
        /// </summary>
        /// <param name="element">Zu überprüfendes Element</param>
        protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Anla element)
        {
            // Only the mandant is checked, so a key of zero passes.
            if (element.anla_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }


        /// <summary>
        /// Erstellt aus einer Zeile des übergebenen Datensatzes ein Element
        /// </summary>
        /// <param name="datensatz">Zeile mit Daten des Elementes</param>
        /// <returns>Erstelltes Element</returns>
        public override GlobaleDefinitionen.Anla ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            GlobaleDefinitionen.Anla element = new GlobaleDefinitionen.Anla();
            element.anla_mandant = _ErmittleWert<byte>(datensatz, "anla_mandant");
            element.anla_key_anla = _ErmittleWert<int>(datensatz, "anla_key_anla");
            element.anla_anla = _ErmittleWert<string>(datensatz, "anla_anla");
            element.anla_bez = _ErmittleWert<string>(datensatz, "anla_bez");
            element.anla_editor = _ErmittleWert<short>(datensatz, "anla_editor");
            element.anla_editdat = _ErmittleWert<DateTime>(datensatz, "anla_editdat");
            // A freshly loaded element is marked as unchanged.
            element.Status = ElementStatus.aktuell;

            return element;
        }

        /// <summary>
        /// Erstellt das Array der Sql-Parameter für das Element element zum Speichern
        /// </summary>
        /// <param name="element">Das Element, das gespeichert werden soll</param>
        /// <returns>Array mit den Parametern für das Statement</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Anla element)
        {
            // The same six parameters serve insert and update. Update uses mandant and key only in
            // its WHERE clause, so it cannot change them.
            IDataParameter[] parameterListe = new IDataParameter[6];
            parameterListe[0] = Abfragen.ErzeugeParameter("@AnlaMandant", element.anla_mandant);
            parameterListe[1] = Abfragen.ErzeugeParameter("@AnlaKeyAnla", element.anla_key_anla);
            parameterListe[2] = Abfragen.ErzeugeParameter("@AnlaAnla", element.anla_anla);
            parameterListe[3] = Abfragen.ErzeugeParameter("@AnlaBez", element.anla_bez);
            parameterListe[4] = Abfragen.ErzeugeParameter("@AnlaEditor", element.anla_editor);
            parameterListe[5] = Abfragen.ErzeugeParameter("@AnlaEditdat", element.anla_editdat);

            return parameterListe;
        }

        /// <summary>
        /// Erstellt das Array der Sql-Parameter für das Element element zum Löschen
        /// </summary>
        /// <param name="element">Das Element, das gelöscht werden soll</param>
        /// <returns>Array mit den Parametern für das Statement</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Anla element)
        {
            // Contains only the two key columns that the delete statement refers to.
            IDataParameter[] parameterListe = new IDataParameter[2];
            parameterListe[0] = Abfragen.ErzeugeParameter("@AnlaMandant", element.anla_mandant);
            parameterListe[1] = Abfragen.ErzeugeParameter("@AnlaKeyAnla", element.anla_key_anla);

            return parameterListe;
        }
    }
}

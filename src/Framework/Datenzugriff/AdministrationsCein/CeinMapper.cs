/*
 * Maps rows of the dbo.cein settings table to Cein objects and back, using SQL for select, insert,
 * update and delete keyed on mandant, user id, form, constant and running number. It also serves
 * the per-branch "sales yesterday" home tile. The extended select-all query looks up the branch
 * short name from cein_inhalt, and a separate query proposes one settings row for each active
 * branch that a given editor has not yet stored. Rows from both queries carry a zusatzanzeigetext
 * column, which _AktualisiereDatenobjektAus copies onto the object after it is built.
 */
using System;
using System.Data;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using ElvoNex.Basis;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Klasse für den Datenbankzugriff auf Cein.
    /// </summary>
    public class CeinMapper : DatenMapper<Cein>, ICeinMapper
    {
        #region Felder

        /// <summary>
        /// Sql-Statement zur Abfrage der Einstellungen der Kachel Umsatz gestern je Filiale für die Filialen, in denen diese noch nicht eingetragen sind.
        /// </summary>
        private string _SqlSelectUmsatzGesternFiliale;

        #endregion //Felder

        #region Methoden

        /// <summary>
        /// Initialisiert die Sql-Strings zur Abfrage der Einstellungen.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // For tile rows, cein_inhalt holds "key-number" and the key is the text before the
            // first hyphen. For example, "12-3" gives CHARINDEX 3 and LEFT(…, 2) = "12", so the
            // query looks up the branch with key 12 and returns its short name. Rows with any
            // other constant get an empty text, and deleted branches or keys of zero or less find
            // no match. _DefiniereGenerierteSqlStatements also assigns _SqlSelectAlle, so
            // whichever of the two runs last decides which text is used.
            _SqlSelectAlle = @"
SELECT *, CASE cein_konstante 
			WHEN 'HomeKachelUmsatzGesternFiliale' 
			THEN (SELECT ISNULL(fili_kurz, '') FROM dbo.fili 
			       WHERE fili_mandant = cein_mandant
			         AND fili_deldat IS NULL
                     AND fili_key_fili > 0
			         AND fili_key_fili = CONVERT(INT, LEFT(CONVERT(VARCHAR(20), ISNULL(cein_inhalt, '')), CHARINDEX('-', cein_inhalt, 1) - 1)))
			ELSE ''
          END AS zusatzanzeigetext
FROM dbo.cein WHERE cein_mandant = @Mandant";

            // Returns only the mandant column for the given mandant.
            _SqlSelectKurzliste = "SELECT cein_mandant FROM dbo.cein WHERE cein_mandant = @Mandant";

            // Builds one candidate settings row per active branch (not deleted, key above zero) of
            // the mandant, ordered by branch number. cein_inhalt is written as key, hyphen, branch
            // number, which is the format the other tile queries split apart. Branches are left
            // out if the same editor already has a tile row whose key part matches. The output
            // columns are aliased to cein names so that they map like stored rows. The editor id
            // is returned as cein_userid, but the exclusion compares it with cein_editor.
            _SqlSelectUmsatzGesternFiliale = @"
SELECT fili_mandant cein_mandant, CONVERT(SMALLINT, @CeinEditor) cein_userid, 'HomeControl' cein_formular, 'HomeKachelUmsatzGesternFiliale' cein_konstante, 
       'Filialen' cein_kategorie, CONVERT(VARCHAR(10), fili_key_fili) + '-' + CONVERT(VARCHAR(5), fili_fili) cein_inhalt, fili_kurz zusatzanzeigetext
  FROM dbo.fili 
 WHERE fili_mandant = @CeinMandant
   AND fili_deldat IS NULL
   AND fili_key_fili > 0
   AND fili_key_fili NOT IN (SELECT CONVERT(INT, LEFT(CONVERT(VARCHAR(20), ISNULL(cein_inhalt, '')), CHARINDEX('-', cein_inhalt, 1) - 1)) 
                               FROM dbo.cein 
                              WHERE cein_mandant = @CeinMandant
                                AND cein_konstante = 'HomeKachelUmsatzGesternFiliale'
                                AND cein_editor = @CeinEditor)
ORDER BY fili_fili";
        }

        #region HomeKachelUmsatzGesternFiliale

        /// <summary>
        /// Holt die Cein-Werte für alle Filialen, für die es noch keine Einstellungen gibt in Bezug auf die Umsatz gestern Kachel der HomeControl.
        /// </summary>
        /// <param name="parameter">Server-Parameter</param>
        /// <param name="userId">Editor-Id</param>
        /// <returns>Liste von Cein-Elementen</returns>
        public ObservableCollection<Cein> HoleEinstellungenFuerHomeKachelUmsatzGesternFiliale(ServerParameter parameter, short userId)
        {
            // The parameter names must match the placeholders in _SqlSelectUmsatzGesternFiliale.
            // userId is bound once and used both for the returned user id and for the editor
            // filter.
            IDataParameter[] dataParameter = { 
                                                 Abfragen.ErzeugeParameter("@CeinMandant", parameter.Mandant),
                                                 Abfragen.ErzeugeParameter("@CeinEditor", userId)
                                             };

            // The rows returned are proposals built from dbo.fili; nothing is written to dbo.cein
            // here.
            return _FuehreSqlStatementAus(parameter, dataParameter, _SqlSelectUmsatzGesternFiliale);
        }

        #endregion //HomeKachelUmsatzGesternFiliale

        /// <summary>
        /// Gibt das aktualisierte Datenobjekt zurück
        /// </summary>
        /// <param name="datensatz">Der Date.Record aus der Datenbank, mit dem das Element aktuallisiert werden soll.</param>
        /// <param name="element">Das zu aktualisierende Datenobjekt.</param>
        /// <returns>Das aktualisierte Datenobjekt.</returns>
        protected override Cein _AktualisiereDatenobjektAus(IDataRecord datensatz, Cein element)
        {
            // Only zusatzanzeigetext is added here, and it comes from the computed column of the
            // tile queries. Every other field is set by ErzeugeDatenObjektAus.
            element.ZusatzAnzeigetext = _ErmittleWert<string>(datensatz, "zusatzanzeigetext");
            return element;
        }

        /// <summary>
        /// Definiert alle SqlStatements für die Allgemeinen Funktionen Insert, Update,
        /// Delete und Select für Einzeldaten und Collections.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Plain select of every settings row for the mandant, without the computed display
            // text.
            _SqlSelectAlle = "SELECT * FROM dbo.cein WHERE cein_mandant = @Mandant";

            // A single row is identified by all five key columns. The delete and update statements
            // use the same five conditions, so they affect at most the row this select would
            // return.
            _SqlSelectEinen = "SELECT * FROM dbo.cein" +
                " WHERE cein_mandant = @CeinMandant" +
                "   AND cein_userid = @CeinUserid" +
                "   AND cein_formular = @CeinFormular" +
                "   AND cein_konstante = @CeinKonstante" +
                "   AND cein_lfdnr = @CeinLfdNr";

            // Its parameters come from _ErstelleParameterListeFuerLoeschung, which supplies
            // exactly these five key names.
            _SqlDelete = "DELETE FROM dbo.cein" +
                " WHERE cein_mandant = @CeinMandant" +
                "   AND cein_userid = @CeinUserid" +
                "   AND cein_formular = @CeinFormular" +
                "   AND cein_konstante = @CeinKonstante" +
                "   AND cein_lfdnr = @CeinLfdNr";

            // Changes only the seven non-key columns. A change to any key field therefore cannot
            // be saved with this statement; the row is located with the current key values
            // instead.
            _SqlUpdate = " UPDATE dbo.cein" +
                "    SET cein_kategorie = @CeinKategorie," +
                "        cein_reihenfolge = @CeinReihenfolge," +
                "        cein_aktiv = @CeinAktiv," +
                "        cein_konfiguration = @CeinKonfiguration," +
                "        cein_inhalt = @CeinInhalt," +
                "        cein_editor = @CeinEditor," +
                "        cein_editdat = @CeinEditdat" +
                " WHERE cein_mandant = @CeinMandant" +
                "   AND cein_userid = @CeinUserid" +
                "   AND cein_formular = @CeinFormular" +
                "   AND cein_konstante = @CeinKonstante" +
                "   AND cein_lfdnr = @CeinLfdNr";

            // Writes all twelve columns, with names that match
            // _ErstelleParameterListeFuerSpeicherung one for one.
            _SqlInsert = "INSERT dbo.cein" +
                " (cein_mandant, cein_userid, cein_formular, cein_konstante," +
                "   cein_lfdnr, cein_kategorie, cein_reihenfolge, cein_aktiv," +
                "   cein_konfiguration, cein_inhalt, cein_editor, cein_editdat)" +
                " VALUES (@CeinMandant, @CeinUserid, @CeinFormular, @CeinKonstante," +
                "   @CeinLfdNr, @CeinKategorie, @CeinReihenfolge, @CeinAktiv," +
                "   @CeinKonfiguration, @CeinInhalt, @CeinEditor, @CeinEditdat)";

            // As written, the statement covers every row of the mandant.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.cein WHERE cein_mandant = @Mandant";
        }

        /// <summary>
        /// Prüft, ob alle Schlüsselfelder des Datenobjekts gesetzt sind.
        /// </summary>
        /// <param name="element">Das zu prüfende Datenobjekt.</param>
        protected override void _PruefeSchluesselFelder(Cein element)
        {
            // The running number is not checked, so an element with cein_lfdnr 0 passes as long as
            // the other four key parts are set. Mandant and user id must be above zero, and form
            // and constant must not be empty or whitespace.
            if ((element.cein_mandant <= 0) ||
                (element.cein_userid <= 0) ||
                (string.IsNullOrWhiteSpace(element.cein_formular)) ||
                (string.IsNullOrWhiteSpace(element.cein_konstante)))
            {
                // The exception carries no message or parameter name.
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erzeugt das Datenobjekt aus dem Datensatz.
        /// </summary>
        /// <param name="datensatz">Datensatz aus Datenbank.</param>
        /// <returns>Datenobjekt</returns>
        public override Cein ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Builds an object from a stored row. The computed display text is not set here; it is
            // added later by _AktualisiereDatenobjektAus.
            var element = new Cein();

            // The CLR types read here (byte mandant, short user and editor ids, byte running
            // number) must fit the column types, and the same fields are sent back unchanged in
            // the parameter lists.
            element.cein_mandant = _ErmittleWert<byte>(datensatz, "cein_mandant");
            element.cein_userid = _ErmittleWert<short>(datensatz, "cein_userid");
            element.cein_formular = _ErmittleWert<string>(datensatz, "cein_formular");
            element.cein_konstante = _ErmittleWert<string>(datensatz, "cein_konstante");
            element.cein_lfdnr = _ErmittleWert<byte>(datensatz, "cein_lfdnr");
            element.cein_kategorie = _ErmittleWert<string>(datensatz, "cein_kategorie");
            element.cein_reihenfolge = _ErmittleWert<int>(datensatz, "cein_reihenfolge");
            element.cein_aktiv = _ErmittleWert<bool>(datensatz, "cein_aktiv");
            element.cein_konfiguration = _ErmittleWert<string>(datensatz, "cein_konfiguration");
            element.cein_inhalt = _ErmittleWert<string>(datensatz, "cein_inhalt");
            element.cein_editor = _ErmittleWert<short>(datensatz, "cein_editor");
            element.cein_editdat = _ErmittleWert<DateTime>(datensatz, "cein_editdat");
            // A freshly loaded object is marked as unchanged.
            element.Status = ElementStatus.Original;
            
            return element;
        }

        /// <summary>
        /// Erstellt die Parameterliste für Insert und Update.
        /// </summary>
        /// <param name="element">Das zu speichernde Datenobjekt.</param>
        /// <returns>Die erstellte Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Cein element)
        {
            // The same twelve-entry list serves both insert and update. Update uses its five key
            // values in the WHERE clause and the seven other values in SET.
            var parameterListe = new[]
            {
                Abfragen.ErzeugeParameter("@CeinMandant", element.cein_mandant),
                Abfragen.ErzeugeParameter("@CeinUserid", element.cein_userid),
                Abfragen.ErzeugeParameter("@CeinFormular", element.cein_formular),
                Abfragen.ErzeugeParameter("@CeinKonstante", element.cein_konstante),
                Abfragen.ErzeugeParameter("@CeinLfdNr", element.cein_lfdnr),
                Abfragen.ErzeugeParameter("@CeinKategorie", element.cein_kategorie),
                Abfragen.ErzeugeParameter("@CeinReihenfolge", element.cein_reihenfolge),
                Abfragen.ErzeugeParameter("@CeinAktiv", element.cein_aktiv),
                Abfragen.ErzeugeParameter("@CeinKonfiguration", element.cein_konfiguration),
                Abfragen.ErzeugeParameter("@CeinInhalt", element.cein_inhalt),
                Abfragen.ErzeugeParameter("@CeinEditor", element.cein_editor),
                Abfragen.ErzeugeParameter("@CeinEditdat", element.cein_editdat),
            };

            return parameterListe;
        }

        /// <summary>
        /// Erstellt die Parameterliste für einen Löschvorgang.
        /// </summary>
        /// <param name="element">Das zu löschende Datenobjekt.</param>
        /// <returns>Die erstellte Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Cein element)
        {
            // Only the five key values are needed, matching the WHERE clauses of _SqlDelete and
            // _SqlSelectEinen.
            var parameterListe = new[]
            {
                Abfragen.ErzeugeParameter("@CeinMandant", element.cein_mandant),
                Abfragen.ErzeugeParameter("@CeinUserid", element.cein_userid),
                Abfragen.ErzeugeParameter("@CeinFormular", element.cein_formular),
                Abfragen.ErzeugeParameter("@CeinKonstante", element.cein_konstante),
                Abfragen.ErzeugeParameter("@CeinLfdNr", element.cein_lfdnr),
            };

            return parameterListe;
        }

        /// <summary>
        /// Setzt die aktuellen Fehlermeldungen für das übergebene Datenobjekt.
        /// </summary>
        /// <param name="element">Datenobjekt</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Cein element)
        {
            // Each call replaces the previous error list with the result of a new CeinPruefung for
            // this element. Errors from an earlier element therefore do not carry over.
            AktuelleFehlermeldungen = new CeinPruefung().Pruefe(element);
        }

        #endregion //Methoden
    }
}

using System;
using System.Data;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using ElvoNex.Tools.Abfragen.Interfaces;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// DatenMapper zum Typ Ages aus dem Namespace GlobaleDefinitionen.Datenstrukturen.
    /// </summary>
    public class AgesMapper : DatenMapper<Ages>, IAgesMapper
    {
        #region ErweiterteBasisMethoden

        /// <summary>
        /// Definiert ergänzende SQL-Statements.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list reads only the Mandant column, limited to the current Mandant.
            _SqlSelectKurzliste = "SELECT ages_mandant FROM dbo.ages WHERE ages_mandant = @Mandant";
        }

        /// <summary>
        /// Definiert die generierten SQL-Statements.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            #region SqlSelectAlle

            _SqlSelectAlle = @"SELECT * FROM dbo.ages WHERE ages_mandant = @Mandant";

            #endregion

            #region SqlSelectEinen

            // A row is identified by Mandant and ages_geschlecht. The parameter names must match
            // the deletion parameter list.
            _SqlSelectEinen = @"SELECT * FROM dbo.ages WHERE ages_mandant = @AgesMandant   AND ages_geschlecht = @AgesGeschlecht";

            #endregion

            #region SqlDelete

            _SqlDelete = @"DELETE FROM dbo.ages WHERE ages_mandant = @AgesMandant   AND ages_geschlecht = @AgesGeschlecht";

            #endregion

            #region SqlUpdate

            // Only the description and the editor fields change; both key columns stay in WHERE.
            _SqlUpdate = @" UPDATE dbo.ages    SET ages_bez = @AgesBez,        ages_editor = @AgesEditor,        ages_editdat = @AgesEditdat WHERE ages_mandant = @AgesMandant   AND ages_geschlecht = @AgesGeschlecht";

            #endregion

            #region SqlInsert

            // Uses the same five named parameters as the update, so one parameter list serves both
            // statements.
            _SqlInsert = @"INSERT dbo.ages (ages_mandant, ages_geschlecht, ages_bez, ages_editor,   ages_editdat) VALUES (@AgesMandant, @AgesGeschlecht, @AgesBez, @AgesEditor,   @AgesEditdat)";

            #endregion

            #region SqlDeleteFuerFilter

            // Removes every ages row of the Mandant, not a single record.
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.ages WHERE ages_mandant = @Mandant";

            #endregion
        }

        /// <summary>
        /// Prüft die für das Update, Insert sowie Delete notwendigen
        /// Schlüsselfelder für den übergebenen Datensatz.
        /// </summary>
        /// <remarks>
        /// Dabei dürfen auch Pflichtfelder und Abhängigkeiten, sofern sie zur
        /// Datenkonsistenz zwingend notwendig sind, überprüft werden. Stellen Sie
        /// durch geeignete Tests sicher, dass eine Fehlermeldung erst bei wirklicher
        /// Inkonsistenz ausgelöst wird. Diese Arbeit liegt vollständig in Ihrer
        /// Verantwortung.
        /// Werden unstimmige Daten hier durch war oder ungeeignete Tests nicht entdeckt,
        /// so wird es später Aufwand erzeugen. Dieser Aufwand könnte auch
        /// vermeidbarer Ergebnisfehler sein (ein wichtiges Kriterium bei einer
        /// Finanzsoftware).
        /// Wenn Schlüssel nicht ausreichen, so können Pflichtfelder aber auch
        /// weitere Abhängigkeiten abgeprüft werden. Jedoch sollten hier nur
        /// harte Prüfungen stattfinden. Ansonsten kann es bei Updates auftreten,
        /// dass Datensätze nicht mehr gespeichert werden, obwohl das nicht so
        /// gewollt ist.
        /// </remarks>
        /// <param name="element">Zu prüfendes Element.</param>
        protected override void _PruefeSchluesselFelder(Ages element)
        {
            #region ages_mandant

            // Only the Mandant is checked. ages_geschlecht is part of the key but passes with any
            // value, including zero.
            if (element.ages_mandant <= 0)
            {
                throw new ArgumentException();
            }

            #endregion

        }

        #endregion

        #region SpezifischeBasisMethoden

        /// <summary>
        /// Erzeugt ein Datenobjekt mit den Werten des 
        /// übergebenen Datensatzes.
        /// </summary>
        /// <param name="datensatz">Datensatz.</param>
        /// <returns>Datenobjekt.</returns>
        public override Ages ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Ages ages = new Ages();

            ages.ages_mandant = _ErmittleWert<byte>(datensatz, "ages_mandant");
            // ages_geschlecht is read as int and is the second key column alongside the Mandant.
            ages.ages_geschlecht = _ErmittleWert<int>(datensatz, "ages_geschlecht");
            ages.ages_bez = _ErmittleWert<string>(datensatz, "ages_bez");
            ages.ages_editor = _ErmittleWert<short>(datensatz, "ages_editor");
            ages.ages_editdat = _ErmittleWert<DateTime>(datensatz, "ages_editdat");

            ages.Status = ElementStatus.keineAenderung;

            return ages;
        }

        /// <summary>
        /// Erstellt die Parameterliste für einen Datenbankaufruf
        /// (SqlUpdate, SqlInsert).
        /// </summary>
        /// <param name="element">Datenobjekt.</param>
        /// <returns>Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Ages element)
        {
            // Names must match the placeholders in both _SqlInsert and _SqlUpdate. A renamed
            // placeholder would leave its value unbound.
            return new IDataParameter[] 
            { 
            Abfragen.ErzeugeParameter("@AgesMandant", element.ages_mandant),
            Abfragen.ErzeugeParameter("@AgesGeschlecht", element.ages_geschlecht),
            Abfragen.ErzeugeParameter("@AgesBez", element.ages_bez),
            Abfragen.ErzeugeParameter("@AgesEditor", element.ages_editor),
            Abfragen.ErzeugeParameter("@AgesEditdat", element.ages_editdat),
 
            };
        }

        /// <summary>
        /// Erstellt die Parameterliste für einen Datenbankaufruf
        /// (SqlDelete).
        /// </summary>
        /// <param name="element">Datenobjekt.</param>
        /// <returns>Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Ages element)
        {
            // Only the two key columns used by _SqlDelete.
            return new IDataParameter[] 
            { 
            Abfragen.ErzeugeParameter("@AgesMandant", element.ages_mandant),
            Abfragen.ErzeugeParameter("@AgesGeschlecht", element.ages_geschlecht),
 
            };
        }

        /// <summary>
        /// Lädt den Pruefer für diesen Datenmapper.
        /// In der abgeleiteten Klasse muss die ankommende Abbildung
        /// in den entsprechenden Typ gecastet werden.
        /// Stellen Sie weiterhin sicher, dass eine Instanz 
        /// des Pruefers in der Liste AktuelleFehlermeldungen 
        /// erstellt wird.
        /// </summary>
        /// <param name="element">Abbildungselement.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Ages element)
        {
            // Each call uses a new AgesPruefung instance; no checker is reused between elements.
            AktuelleFehlermeldungen = new AgesPruefung().Pruefe(element);
        }

        #endregion
    }
}

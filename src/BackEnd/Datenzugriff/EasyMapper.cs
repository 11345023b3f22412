/*
 * Maps rows of the dbo.easy table to Easy objects and back by overriding the hooks of
 * DatenMapper<Easy>. The two Definiere methods fill the inherited SQL text fields,
 * ErzeugeDatenObjektAus turns a read record into an object, and the two parameter-list methods
 * supply values for the @-placeholders of those statements. _PruefeSchluesselFelder and
 * _SetzeAktuelleFehlermeldungenFuer validate an element. A single row is addressed by
 * easy_key_easy together with easy_bezeichnung, while the full list and the bulk deletion are
 * scoped by the client number passed as @Mandant.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Der Mapper für die Klasse Easy
    /// </summary>
    public class EasyMapper : DatenMapper<Easy>, IEasyMapper
    {
        #region Datenzugriffsmethoden

        /// <summary>
        /// Definiert die zusätzlichen SQL-Statements für die Klasse Easy
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list returns only the easy_mandant column for the client in @Mandant, so
            // every returned value equals that client number and the row count is what it carries.
            _SqlSelectKurzliste = "SELECT easy_mandant FROM dbo.easy WHERE easy_mandant = @Mandant";
        }

        /// <summary>
        /// Gibt eine DatenAbbildung aus der aktuellen Position in der IDataRecord-Datenmenge zurück
        /// </summary>
        /// <param name="datensatz">Die Datenmenge mit den Werten des neuen Elementes</param>
        /// <returns>Die erzeugte Abbildung</returns>
        public override Easy ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Each column name read below has to match a column returned by the dbo.easy
            // statements, and the requested type decides how the value is read, e.g. the
            // percentage columns as short and easy_mandant as byte.
            Easy easyElement = new Easy();

            easyElement.easy_key_easy =  this._ErmittleWert<Int32>(datensatz, "easy_key_easy");
            easyElement.easy_bezeichnung =  this._ErmittleWert<String>(datensatz, "easy_bezeichnung");
            easyElement.easy_warengrp =  this._ErmittleWert<String>(datensatz, "easy_warengrp");
            easyElement.anteil_standardware_prozent =  this._ErmittleWert<short>(datensatz, "anteil_standardware_prozent");
            easyElement.bestand_aenderung_prozent =  this._ErmittleWert<short>(datensatz, "bestand_aenderung_prozent");
            easyElement.vororder_limit_prozent =  this._ErmittleWert<short>(datensatz, "vororder_limit_prozent");
            easyElement.sortiment_groesse =  this._ErmittleWert<short>(datensatz, "sortiment_groesse");
            easyElement.easy_mandant =  this._ErmittleWert<byte>(datensatz, "easy_mandant");
            easyElement.easy_editor =  this._ErmittleWert<short>(datensatz, "easy_editor");
            easyElement.easy_editdat =  this._ErmittleWert<DateTime>(datensatz, "easy_editdat");
            // A freshly read element is marked unchanged because its values equal the stored row.
            easyElement.Status = ElementStatus.Unveraendert;
            return easyElement;
        }
        #endregion

        #region Dynamische Sql-Definition

        /// <summary>
        /// Definiert die generierten SQL-Statements
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.easy WHERE " +"easy_mandant = @Mandant";
            // The pair easy_key_easy and easy_bezeichnung forms the row key, so the same two
            // conditions appear in the WHERE clause of select, delete and update.
            _SqlSelectEinen = "SELECT * FROM dbo.easy WHERE easy_key_easy = @EasyKeyEasy " +
  "  AND easy_bezeichnung = @EasyBezeichnung";
            _SqlDelete = "DELETE FROM dbo.easy WHERE easy_key_easy = @EasyKeyEasy " +
  "  AND easy_bezeichnung = @EasyBezeichnung";
            // The update rewrites every non-key column, easy_mandant included, but never the two
            // key columns; a changed easy_bezeichnung therefore addresses a different row instead
            // of renaming this one.
            _SqlUpdate = " UPDATE dbo.easy " +
            "   SET easy_warengrp = @EasyWarengrp, " +
            "       anteil_standardware_prozent = @AnteilStandardwareProzent, " +
            "       bestand_aenderung_prozent = @BestandAenderungProzent, " +
            "       vororder_limit_prozent = @VororderLimitProzent, " +
            "       sortiment_groesse = @SortimentGroesse, " +
            "       easy_mandant = @EasyMandant, " +
            "       easy_editor = @EasyEditor, " +
            "       easy_editdat = @EasyEditdat " +
"WHERE easy_key_easy = @EasyKeyEasy " +
  "  AND easy_bezeichnung = @EasyBezeichnung";
            _SqlInsert =
  "INSERT dbo.easy (" +
  "easy_key_easy, easy_bezeichnung, easy_warengrp, anteil_standardware_prozent, " +
  "  bestand_aenderung_prozent, vororder_limit_prozent, sortiment_groesse, easy_mandant, " +
  "  easy_editor, easy_editdat) " +
"VALUES (" +
  "@EasyKeyEasy, @EasyBezeichnung, @EasyWarengrp, @AnteilStandardwareProzent, " +
  "  @BestandAenderungProzent, @VororderLimitProzent, @SortimentGroesse, @EasyMandant, " +
  "  @EasyEditor, @EasyEditdat)";
            // Bulk deletion removes all rows of the client in @Mandant, regardless of the key
            // columns.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.easy WHERE easy_mandant = @Mandant";
        }
        #endregion

        /// <summary>
        /// Prüft, ob alle Schlüsselfelder gültige Inhalte haben. Ist das nicht der Fall, wird eine Ausnahme erzeut
        /// </summary>
        /// <param name="element">Das zuprüfende Element</param>
        protected override void _PruefeSchluesselFelder(Easy element)
        {
            // Pflichtfelder müssen ausgefüllt werden
            if (string.IsNullOrWhiteSpace(element.easy_bezeichnung))
            {
                // Only easy_bezeichnung is checked: null, empty or blank text such as "  " throws,
                // while easy_key_easy may hold any value, 0 included.
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erzeugt die Parameter der zu speichernden Klasse
        /// </summary>
        /// <param name="element">Die zu speichernden Daten</param>
        /// <returns>Die Parameterliste</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Easy element)
        {
            // One value per placeholder of the insert and update statements; the names must match
            // @EasyKeyEasy through @EasyEditdat exactly, and the update consumes all ten.
            return new IDataParameter[]
            {
          /* 1 */  Abfragen.ErzeugeParameter("@EasyKeyEasy",  element.easy_key_easy),
          /* 2 */  Abfragen.ErzeugeParameter("@EasyBezeichnung",  element.easy_bezeichnung),
          /* 3 */  Abfragen.ErzeugeParameter("@EasyWarengrp",  element.easy_warengrp),
          /* 4 */  Abfragen.ErzeugeParameter("@AnteilStandardwareProzent",  element.anteil_standardware_prozent),
          /* 5 */  Abfragen.ErzeugeParameter("@BestandAenderungProzent",  element.bestand_aenderung_prozent),
          /* 6 */  Abfragen.ErzeugeParameter("@VororderLimitProzent",  element.vororder_limit_prozent),
          /* 7 */  Abfragen.ErzeugeParameter("@SortimentGroesse",  element.sortiment_groesse),
          /* 8 */  Abfragen.ErzeugeParameter("@EasyMandant",  element.easy_mandant),
          /* 9 */  Abfragen.ErzeugeParameter("@EasyEditor",  element.easy_editor),
          /* 10 */  Abfragen.ErzeugeParameter("@EasyEditdat",  element.easy_editdat)
            };
        }

        /// <summary>
        /// Erzeugt die Parameter der zu löschenden Klasse
        /// </summary>
        /// <param name="element">Die zu löschenden Daten</param>
        /// <returns>Die Parameterliste</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Easy element)
        {
            // Only the two key values are passed, matching the WHERE clause of the delete
            // statement.
            return new IDataParameter[]
            {
                /* 1 */  Abfragen.ErzeugeParameter("@EasyKeyEasy",  element.easy_key_easy),
          /* 2 */  Abfragen.ErzeugeParameter("@EasyBezeichnung",  element.easy_bezeichnung)
            };
        }

        /// <summary>
        /// Setzt die aktuellen Fehlermeldungen mit den Fehlermeldungen des Elementes
        /// </summary>
        /// <param name="element">Das Element</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Easy element)
        {
            // Assigning replaces the current error messages with those from EasyPruefung for this
            // element, so messages of an earlier element do not remain.
            AktuelleFehlermeldungen = new EasyPruefung().Pruefe(element);
        }
    }
}

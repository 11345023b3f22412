/*
 * Maps rows of dbo.ambm to Ambm objects and back for the generic DatenMapper<Ambm> base. It
 * supplies SQL texts, a key check, row conversion, parameter lists and the validation hook. A row
 * is identified by ambm_mandant, ambm_key_agru, ambm_key_aaus and ambm_key_lief. These four names
 * recur in the WHERE clauses of select-one, delete and update and in both parameter lists.
 * Statements covering a whole mandant take a single @Mandant parameter instead. Besides the key,
 * each row holds a minimum quantity, editor fields and a creation date.
 */
using System;
using System.Data;
using GlobaleDefinitionen;
using ElvoNex.Tools.Methoden;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AmbmMapper : 
        DatenMapper<Ambm>,
        IAmbmMapper
    {
        #region Methoden

        /// <summary>
        /// Definiert alle SQL-Statements, die nicht automatisch generiert werden.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list returns only ambm_mandant, one value per matching row, so it yields
            // no key beyond the mandant.
            _SqlSelectKurzliste = @"SELECT ambm_mandant
                                          FROM dbo.ambm                                          
                                         WHERE ambm_mandant = @Mandant";
        }

        /// <summary>
        /// Definiert alle automatisch generierten SQL-Statements.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Reads all rows of one mandant; @Mandant is not among the names the element parameter
            // lists build.
            _SqlSelectAlle = 
                @"SELECT * 
                    FROM dbo.ambm 
                   WHERE ambm_mandant = @Mandant";

            // Selects one row by the four-column key; ambm_key_lief takes the place that
            // aetg_pos_ref has in the aetg table.
            _SqlSelectEinen = 
                @"SELECT * 
                    FROM dbo.ambm 
                   WHERE ambm_mandant = @AmbmMandant
                     AND ambm_key_agru = @AmbmKeyAgru
                     AND ambm_key_aaus = @AmbmKeyAaus
                     AND ambm_key_lief = @AmbmKeyLief";

            // Deletes the single row matching all four key values, using the same names as
            // _ErstelleParameterListeFuerLoeschung.
            _SqlDelete = 
                @"DELETE FROM dbo.ambm
                   WHERE ambm_mandant = @AmbmMandant
                     AND ambm_key_agru = @AmbmKeyAgru
                     AND ambm_key_aaus = @AmbmKeyAaus
                     AND ambm_key_lief = @AmbmKeyLief";

            // The update rewrites ambm_mindest_menge, the editor fields and ambm_anlagedatum. The
            // stored creation date is therefore replaced by whatever the element carries. The key
            // columns only filter, so the row keeps its key.
            _SqlUpdate = 
                @" UPDATE dbo.ambm
                 SET ambm_mindest_menge = @AmbmMindestMenge,
                     ambm_editor = @AmbmEditor,
                     ambm_editdat = @AmbmEditdat,
                     ambm_anlagedatum = @AmbmAnlagedatum
				   WHERE ambm_mandant = @AmbmMandant
                     AND ambm_key_agru = @AmbmKeyAgru
                     AND ambm_key_aaus = @AmbmKeyAaus
                     AND ambm_key_lief = @AmbmKeyLief";

            // Inserts all eight columns; each @ name lines up with one entry of
            // _ErstelleParameterListeFuerSpeicherung.
            _SqlInsert = 
                @"INSERT dbo.ambm (ambm_mandant, ambm_key_agru, ambm_key_aaus, ambm_key_lief,
                     ambm_mindest_menge, ambm_editor, ambm_editdat, ambm_anlagedatum)
            VALUES (@AmbmMandant, @AmbmKeyAgru, @AmbmKeyAaus, @AmbmKeyLief,
                     @AmbmMindestMenge, @AmbmEditor, @AmbmEditdat, @AmbmAnlagedatum)";

            // Removes every row of the given mandant in one statement, in contrast to the
            // single-row _SqlDelete.
            _SqlDeleteFuerFilter = 
                @"DELETE FROM dbo.ambm 
                   WHERE ambm_mandant = @Mandant";
        }

        /// <summary>
        /// Prüft die Schlüsselfelder für Löschen, Lesen und Speichern.
        /// </summary>
        /// <param name="element">Das zu prüfende Element.</param>
        /// <exception cref="ArgumentException">
        /// Mindestens ein Schlüsselfeld des Elementes enthält einen ungültigen Wert.
        /// </exception>
        protected override void _PruefeSchluesselFelder(Ambm element)
        {
            // Both fields are read as Byte in ErzeugeDatenObjektAus, so <= 0 means exactly 0. An
            // element with ambm_key_aaus = 0 throws, one with 1 passes.
            if (element.ambm_mandant <= 0 ||
                element.ambm_key_aaus <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erzeugt ein Datenobjekt anhand der übergebenen Datenzeile.
        /// </summary>
        /// <param name="datensatz">Der zu verwendende Datensatz.</param>
        /// <returns>Das erzeugte Datenobjekt.</returns>
        public override Ambm ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Builds the object by reading each column by name with a fixed type.
            Ambm element = new Ambm();

            // mandant and aaus are read as Byte, agru, lief and the minimum quantity as Int32,
            // editor as Int16, and both dates as DateTime.
            element.ambm_mandant = _ErmittleWert<Byte>(datensatz, "ambm_mandant");
            element.ambm_key_agru = _ErmittleWert<Int32>(datensatz, "ambm_key_agru");
            element.ambm_key_aaus = _ErmittleWert<Byte>(datensatz, "ambm_key_aaus");
            element.ambm_key_lief = _ErmittleWert<Int32>(datensatz, "ambm_key_lief");
            element.ambm_mindest_menge = _ErmittleWert<Int32>(datensatz, "ambm_mindest_menge");
            element.ambm_editor = _ErmittleWert<Int16>(datensatz, "ambm_editor");
            element.ambm_editdat = _ErmittleWert<DateTime>(datensatz, "ambm_editdat");
            element.ambm_anlagedatum = _ErmittleWert<DateTime>(datensatz, "ambm_anlagedatum");

            // All eight columns have been copied, so the object is flagged as complete data.
            element.Status = ElementStatus.DatenVollstaendig;
            return element;
        }

        /// <summary>
        /// Erzeugt die Parameterliste zu einer Speicherung.
        /// </summary>
        /// <param name="element">Das zu speichernde Element.</param>
        /// <returns>Die fertige Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Ambm element)
        {
            // A single list holds all eight column parameters, enough for both _SqlInsert and
            // _SqlUpdate, which use the same @Ambm names.
            return new[]
            {
                Abfragen.ErzeugeParameter("@AmbmMandant", element.ambm_mandant),
                Abfragen.ErzeugeParameter("@AmbmKeyAgru", element.ambm_key_agru),
                Abfragen.ErzeugeParameter("@AmbmKeyAaus", element.ambm_key_aaus),
                Abfragen.ErzeugeParameter("@AmbmKeyLief", element.ambm_key_lief),
                Abfragen.ErzeugeParameter("@AmbmMindestMenge", element.ambm_mindest_menge),
                Abfragen.ErzeugeParameter("@AmbmEditor", element.ambm_editor),
                Abfragen.ErzeugeParameter("@AmbmEditdat", element.ambm_editdat),
                Abfragen.ErzeugeParameter("@AmbmAnlagedatum", element.ambm_anlagedatum)
            };
        }

        /// <summary>
        /// Erzeugt die Parameterliste zu einer Löschung.
        /// </summary>
        /// <param name="element">Das zu löschende Element.</param>
        /// <returns>Die fertige Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Ambm element)
        {
            // Carries only the four key values that the WHERE clauses of delete and select-one
            // need.
            return new[]
            {
                Abfragen.ErzeugeParameter("@AmbmMandant", element.ambm_mandant),
                Abfragen.ErzeugeParameter("@AmbmKeyAgru", element.ambm_key_agru),
                Abfragen.ErzeugeParameter("@AmbmKeyAaus", element.ambm_key_aaus),
                Abfragen.ErzeugeParameter("@AmbmKeyLief", element.ambm_key_lief)
            };
        }

        /// <summary>
        /// Setzt die <see cref="DatenMapper{T}.AktuelleFehlermeldungen"/> für
        /// das angegebene Element.
        /// </summary>
        /// <param name="element">Das zu prüfende Element.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Ambm element)
        {
            // AmbmPruefung.Pruefe is given the element through its IAbbildung view.
            var objekt = (IAbbildung) element;

            // Each call runs a new AmbmPruefung, and the returned messages overwrite those left in
            // AktuelleFehlermeldungen by the previous element.
            AktuelleFehlermeldungen = new AmbmPruefung().Pruefe(objekt);
        }

        #endregion Methoden
    }
}

/*
 * Stores the macros of forms in dbo.makro, a table without a client column. A macro is identified
 * by its name, form and editor; an update changes only the controls and the caption of the row
 * with these three values. One parameter list with all five values serves insert and update, and
 * deletion binds only the three key values.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Mapper-Klasse für die Makros der Formulare.
    /// </summary>
    public class MakroMapper : DatenMapper<Makro>, IMakroMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The always-true WHERE leaves the statement with a condition to which further
            // conditions can be joined with AND.
            _SqlSelectAlle = @"SELECT makro_bezeichnung, makro_formular, makro_controls, makro_formularcaption, makro_editor FROM dbo.makro WHERE 1 = 1";
            _SqlInsert = @"INSERT dbo.makro (makro_bezeichnung, makro_formular, makro_controls, makro_formularcaption, makro_editor)
VALUES (@MakroBezeichnung, @MakroFormular, @MakroControls, @MakroFormularcaption, @MakroEditor)";
            // The key values of the element select the row; if an element's name, form or editor
            // is changed, the update no longer finds its old row. For example, renaming a macro
            // from "A" to "B" looks for a row named "B" and leaves "A" untouched.
            _SqlUpdate = @"UPDATE dbo.makro
   SET makro_controls = @MakroControls,
       makro_formularcaption = @MakroFormularcaption
 WHERE makro_bezeichnung = @MakroBezeichnung AND makro_formular = @MakroFormular AND makro_editor = @MakroEditor";
            _SqlDelete = @"DELETE FROM dbo.makro WHERE makro_bezeichnung = @MakroBezeichnung AND makro_formular = @MakroFormular AND makro_editor = @MakroEditor";
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.makro WHERE 1 = 1";
        }

        public override Makro ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Makro
            {
                makro_bezeichnung = _ErmittleWert<string>(datensatz, "makro_bezeichnung"),
                makro_formular = _ErmittleWert<string>(datensatz, "makro_formular"),
                makro_controls = _ErmittleWert<string>(datensatz, "makro_controls"),
                makro_formularcaption = _ErmittleWert<string>(datensatz, "makro_formularcaption"),
                makro_editor = _ErmittleWert<short>(datensatz, "makro_editor"),
                Status = ElementStatus.Unveraendert
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Makro element)
        {
            return new[]
            {
                Abfragen.ErzeugeParameter("@MakroBezeichnung", element.makro_bezeichnung),
                Abfragen.ErzeugeParameter("@MakroFormular", element.makro_formular),
                Abfragen.ErzeugeParameter("@MakroControls", element.makro_controls),
                Abfragen.ErzeugeParameter("@MakroFormularcaption", element.makro_formularcaption),
                Abfragen.ErzeugeParameter("@MakroEditor", element.makro_editor)
            };
        }

        /// <summary>
        /// Only the three key parameters of the delete statement are bound.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Makro element)
        {
            return new[]
            {
                Abfragen.ErzeugeParameter("@MakroBezeichnung", element.makro_bezeichnung),
                Abfragen.ErzeugeParameter("@MakroFormular", element.makro_formular),
                Abfragen.ErzeugeParameter("@MakroEditor", element.makro_editor)
            };
        }
    }
}

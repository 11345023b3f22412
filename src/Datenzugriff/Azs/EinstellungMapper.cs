/*
 * Maps rows of dbo.einst to Einstellung objects and back through the DatenMapper base class.
 * _DefiniereGenerierteSqlStatements fills the base class's SQL fields, and
 * _ErstelleParameterListeFuerSpeicherung supplies matching @Einst… parameters for insert and
 * update. A row is identified by four columns: bez, control, editor and mandant. Only the
 * visibility flag can change in place. The deletion parameter list throws, and the error object is
 * always empty.
 */
using ElvoNex.Backend;
using ElvoNex.Tools.DB;
using GlobaleDefinitionen;
using System;
using System.Data;
using System.Data.SqlClient;

namespace ElvoNex.Datenzugriff
{
    public class EinstellungMapper :
        DatenMapper<Einstellung>,
        IEinstellungMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // This statement filters only by @Mandant, which neither parameter list in this class
            // builds, so its value has to come from outside them.
            this._SqlSelectAlle =
                @"SELECT * FROM dbo.einst 
WHERE einst_mandant = @Mandant";

            // Select, delete and update all use the same four-column key, and the parameter names
            // must match those built for saving.
            this._SqlSelectEinen =
                @"SELECT * FROM dbo.einst 
WHERE einst_bez = @EinstBezeichnung 
  AND einst_control = @EinstControlBezeichnung 
  AND einst_editor = @EinstEditor 
  AND einst_mandant = @EinstMandant";

            this._SqlDelete =
                @"DELETE FROM dbo.einst 
WHERE einst_bez = @EinstBezeichnung 
  AND einst_control = @EinstControlBezeichnung 
  AND einst_editor = @EinstEditor 
  AND einst_mandant = @EinstMandant";

            // The update only writes einst_ist_sichtbar. To change any key column, the row has to
            // be deleted and inserted again.
            this._SqlUpdate =
                @" UPDATE dbo.einst 
   SET einst_ist_sichtbar = @EinstIstSichtbar
WHERE einst_bez = @EinstBezeichnung 
  AND einst_control = @EinstControlBezeichnung 
  AND einst_editor = @EinstEditor 
  AND einst_mandant = @EinstMandant";

            this._SqlInsert =
                @"INSERT dbo.einst
(einst_bez, einst_control, einst_editor, einst_mandant, einst_ist_sichtbar)
VALUES (@EinstBezeichnung, @EinstControlBezeichnung, @EinstEditor, @EinstMandant, @EinstIstSichtbar)";
        }

        #region Abstrakte Methoden der Basisklasse

        protected override void _PruefeSchluesselFelder(Einstellung element)
        {
            // Both strings must have visible content, editor may be 0 but not negative, and
            // mandant must be at least 1. Any failure throws an ArgumentException that carries no
            // message.
            if (String.IsNullOrWhiteSpace(element.einst_bez) ||
                String.IsNullOrWhiteSpace(element.einst_control) ||
                element.einst_editor < 0 ||
                element.einst_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        public override Einstellung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // The column types are fixed here: editor is read as Int16 and mandant as Byte. A
            // freshly read object is marked Unveraendert.
            Einstellung zurueck
                = new Einstellung()
                {
                  einst_bez = base._ErmittleWert<String>(datensatz, "einst_bez"),
einst_control = base._ErmittleWert<String>(datensatz, "einst_control"),
einst_editor = base._ErmittleWert<Int16>(datensatz, "einst_editor"),
einst_mandant = base._ErmittleWert<Byte>(datensatz, "einst_mandant"),
einst_ist_sichtbar = base._ErmittleWert<Boolean>(datensatz, "einst_ist_sichtbar"),
                  Status = ElementStatus.Unveraendert
                };

            return zurueck;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(
            Einstellung element)
        {

        // These names must equal the SQL placeholders character for character. All five parameters
        // serve both the insert and the update statements.
        const String Bezeichnung = "@EinstBezeichnung";
        const String ControlBezeichnung = "@EinstControlBezeichnung";
        const String Editor = "@EinstEditor";
        const String Mandant = "@EinstMandant";
        const String IstSichtbar = "@EinstIstSichtbar";

            return new IDataParameter[] {
          Abfragen.ErzeugeParameter(Bezeichnung, element.einst_bez),
  Abfragen.ErzeugeParameter(ControlBezeichnung, element.einst_control),
  Abfragen.ErzeugeParameter(Editor, element.einst_editor),
  Abfragen.ErzeugeParameter(Mandant, element.einst_mandant),
  Abfragen.ErzeugeParameter(IstSichtbar, element.einst_ist_sichtbar)
            };
        }

        protected override IDataParameter[]
            _ErstelleParameterListeFuerLoeschung(Einstellung element)
        {
            // No deletion parameters are built for this type; requesting them always throws.
            throw new NotSupportedException();
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(
            Einstellung element)
        {
            // Replaces the current messages with a new, empty FehlerObjekt, so no content
            // validation takes place for Einstellung.
            this.AktuelleFehlermeldungen = new FehlerObjekt();
        }

        #endregion

    }
}

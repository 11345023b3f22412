/*
 * Maps rows of dbo.stand to Standardwert objects and back through the DatenMapper base class. Each
 * row stores one string value, identified by bez, control, editor and mandant. The generated
 * statements and _ErstelleParameterListeFuerSpeicherung share the @Stand… parameter names. The
 * deletion parameter list always throws, and the error messages are always an empty FehlerObjekt.
 */
using ElvoNex.Backend;
using ElvoNex.Tools.DB;
using GlobaleDefinitionen;
using System;
using System.Data;
using System.Data.SqlClient;

namespace ElvoNex.Datenzugriff
{
    public class StandardwertMapper :
        DatenMapper<Standardwert>,
        IStandardwertMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // This statement filters only by @Mandant, which neither parameter list in this class
            // builds, so its value has to come from outside them.
            this._SqlSelectAlle =
                @"SELECT * FROM dbo.stand 
WHERE stand_mandant = @Mandant";

            // Select, delete and update all use the same four-column key.
            this._SqlSelectEinen =
                @"SELECT * FROM dbo.stand 
WHERE stand_bez = @StandBezeichnung 
  AND stand_control = @StandControlBezeichnung 
  AND stand_editor = @StandEditor 
  AND stand_mandant = @StandMandant";

            this._SqlDelete =
                @"DELETE FROM dbo.stand 
WHERE stand_bez = @StandBezeichnung 
  AND stand_control = @StandControlBezeichnung 
  AND stand_editor = @StandEditor 
  AND stand_mandant = @StandMandant";

            // Only stand_wert is rewritten. Changing a key column means deleting and inserting
            // again.
            this._SqlUpdate =
                @" UPDATE dbo.stand 
   SET stand_wert = @StandWert
WHERE stand_bez = @StandBezeichnung 
  AND stand_control = @StandControlBezeichnung 
  AND stand_editor = @StandEditor 
  AND stand_mandant = @StandMandant";

            this._SqlInsert =
                @"INSERT dbo.stand
(stand_bez, stand_control, stand_editor, stand_mandant, stand_wert)
VALUES (@StandBezeichnung, @StandControlBezeichnung, @StandEditor, @StandMandant, @StandWert)";
        }

        #region Abstrakte Methoden der Basisklasse

        protected override void _PruefeSchluesselFelder(Standardwert element)
        {
            // Both strings must be non-blank, editor may be 0 but not negative, and mandant must
            // be at least 1. Otherwise an ArgumentException without a message is thrown.
            if (String.IsNullOrWhiteSpace(element.stand_bez) ||
                String.IsNullOrWhiteSpace(element.stand_control) ||
                element.stand_editor < 0 ||
                element.stand_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        public override Standardwert ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Column types are fixed here: editor is read as Int16 and mandant as Byte, while the
            // value stays a string. The new object is marked Unveraendert.
            Standardwert zurueck
                = new Standardwert()
                {
                  stand_bez = base._ErmittleWert<String>(datensatz, "stand_bez"),
stand_control = base._ErmittleWert<String>(datensatz, "stand_control"),
stand_editor = base._ErmittleWert<Int16>(datensatz, "stand_editor"),
stand_mandant = base._ErmittleWert<Byte>(datensatz, "stand_mandant"),
stand_wert = base._ErmittleWert<String>(datensatz, "stand_wert"),
                  Status = ElementStatus.Unveraendert
                };

            return zurueck;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(
            Standardwert element)
        {

        // These names must equal the SQL placeholders. All five parameters serve both the insert
        // and the update statements.
        const String Bezeichnung = "@StandBezeichnung";
        const String ControlBezeichnung = "@StandControlBezeichnung";
        const String Editor = "@StandEditor";
        const String Mandant = "@StandMandant";
        const String Wert = "@StandWert";

            return new IDataParameter[] {
          Abfragen.ErzeugeParameter(Bezeichnung, element.stand_bez),
  Abfragen.ErzeugeParameter(ControlBezeichnung, element.stand_control),
  Abfragen.ErzeugeParameter(Editor, element.stand_editor),
  Abfragen.ErzeugeParameter(Mandant, element.stand_mandant),
  Abfragen.ErzeugeParameter(Wert, element.stand_wert)
            };
        }

        protected override IDataParameter[]
            _ErstelleParameterListeFuerLoeschung(Standardwert element)
        {
            // No deletion parameters are built for this type; requesting them always throws.
            throw new NotSupportedException();
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(
            Standardwert element)
        {
            // Replaces the current messages with a new, empty FehlerObjekt, so Standardwert
            // content is not validated here.
            this.AktuelleFehlermeldungen = new FehlerObjekt();
        }

        #endregion

    }
}

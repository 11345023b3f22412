/*
 * Maps the per-mandant table aeik, keyed by mandant and aeik_key_aeik, to Aeik objects. Generated
 * select, insert, update and delete statements use both key parts. HoleAlleMitBerechtigung adds a
 * list limited to the entries the calling user may work on. It follows the user's roles from robe
 * to bero and checks the per-entry grants in mebe. Validation before saving comes from
 * AeikPruefung.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AeikMapper : DatenMapper<Aeik>, IAeikMapper
    {
        private string _SqlHoleAlleMitBerechtigung;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT * FROM dbo.aeik ";

            // An entry qualifies if one of the user's roles has darf_alles or
            // darf_merkmale_bearbeiten set, or if mebe links the entry to one of the user's roles.
            // DISTINCT removes repeats, e.g. two granting roles would otherwise yield each entry
            // twice. A user with no robe row gets null bero columns, so no entry qualifies.
            _SqlHoleAlleMitBerechtigung = @"SELECT DISTINCT aeik.* FROM dbo.aeik 
LEFT JOIN dbo.robe ON robe_mandant = @Mandant AND robe_userid = @Editor
LEFT JOIN dbo.bero ON bero_mandant = @Mandant AND bero_key_bero = robe_key_bero
LEFT JOIN dbo.mebe ON mebe_mandant = @Mandant AND mebe_key_aeik = aeik_key_aeik AND mebe_key_bero = bero_key_bero
WHERE aeik_mandant = @Mandant AND (bero_darf_alles = 1 or bero_darf_merkmale_bearbeiten = 1 OR mebe_key_bero IS NOT NULL)";
        }

        public ObservableCollection<Aeik> HoleAlleMitBerechtigung(ServerParameter parameter)
        {
            // The editor from the server parameter serves as the user id matched against
            // robe_userid.
            IDataParameter[] parameterliste =
            {
                Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant), 
                Abfragen.ErzeugeParameter("@Editor", parameter.Editor)
            };

            return _FuehreSqlStatementAus(parameter, parameterliste, _SqlHoleAlleMitBerechtigung);
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.aeik WHERE aeik_mandant = @Mandant";

            _SqlSelectEinen = @"SELECT * FROM aeik 
WHERE aeik_mandant = @AeikMandant 
  AND aeik_key_aeik = @AeikKeyAeik";

            _SqlDelete = @"DELETE FROM aeik 
WHERE aeik_mandant = @AeikMandant 
  AND aeik_key_aeik = @AeikKeyAeik";

            // The key columns are only matched, never changed; the name, editor and edit date are
            // updated.
            _SqlUpdate = @" UPDATE aeik 
   SET aeik_bezeichnung = @AeikBezeichnung,
       aeik_editor = @AeikEditor,
       aeik_editdat = @AeikEditdat
WHERE aeik_mandant = @AeikMandant 
  AND aeik_key_aeik = @AeikKeyAeik";

            _SqlInsert = @"INSERT aeik 
  (aeik_mandant, aeik_key_aeik, aeik_bezeichnung, aeik_editor, 
  aeik_editdat
) VALUES (
@AeikMandant, @AeikKeyAeik, @AeikBezeichnung, @AeikEditor, 
  @AeikEditdat)";

            // Deletes within the given mandant only.
            _SqlDeleteFuerFilter = "DELETE FROM aeik WHERE aeik_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Aeik element)
        {
            // Checks only the mandant, so a key of 0 passes this check.
            if (element.aeik_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        public override Aeik ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Status Unveraendert marks the object as freshly loaded.
            Aeik element = new Aeik
            {
                aeik_mandant = _ErmittleWert<byte>(datensatz, "aeik_mandant"), 
                aeik_key_aeik = _ErmittleWert<Int32>(datensatz, "aeik_key_aeik"), 
                aeik_bezeichnung = _ErmittleWert<string>(datensatz, "aeik_bezeichnung"), 
                aeik_editor = _ErmittleWert<Int16>(datensatz, "aeik_editor"), 
                aeik_editdat = _ErmittleWert<DateTime>(datensatz, "aeik_editdat"),
                Status = ElementStatus.Unveraendert
            };
            return element;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Aeik element)
        {
            // Five parameters, one for each placeholder in the insert and update statements.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@AeikMandant", element.aeik_mandant),
                Abfragen.ErzeugeParameter("@AeikKeyAeik", element.aeik_key_aeik),
                Abfragen.ErzeugeParameter("@AeikBezeichnung", element.aeik_bezeichnung),
                Abfragen.ErzeugeParameter("@AeikEditor", element.aeik_editor),
                Abfragen.ErzeugeParameter("@AeikEditdat", element.aeik_editdat)
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Aeik element)
        {
            // Both key parts, matching the delete statement.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@AeikMandant", element.aeik_mandant),
                Abfragen.ErzeugeParameter("@AeikKeyAeik", element.aeik_key_aeik)
            };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Aeik element)
        {
            // Replaces the current error list with what AeikPruefung reports for this element.
            AktuelleFehlermeldungen = new AeikPruefung().Pruefe(element);
        }
   }
}

/*
 * Maps dbo.sybe rows, with the columns sybe_key_berechtigung, sybe_key_bero, sybe_mandant and
 * sybe_art, to Sybe objects. Saving uses only an insert, and deletion clears a whole mandant
 * through the filter statement. HoleDistinct returns each permission once with the role set to 0.
 * Validation is handed to SybePruefung.
 */
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class SybeMapper : DatenMapper<Sybe>, ISybeMapper
    {
        private string SqlSelectDistinct;

        protected override void _PruefeSchluesselFelder(Sybe element)
        {

        }

        public override Sybe ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Sybe
            {
                sybe_key_berechtigung = _ErmittleWert<string>(datensatz, "sybe_key_berechtigung"),
        sybe_key_bero = _ErmittleWert<int>(datensatz, "sybe_key_bero"),
        sybe_mandant = _ErmittleWert<byte>(datensatz, "sybe_mandant"),
        sybe_art = _ErmittleWert<byte>(datensatz, "sybe_art")};
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.sybe WHERE sybe_mandant = @Mandant";
      // sybe_art stays in the DISTINCT list, so one permission with two different sybe_art values
      // still yields two rows. Rows that differ only in sybe_key_bero merge into one with key 0.
      SqlSelectDistinct = "SELECT DISTINCT sybe_key_berechtigung, 0 as sybe_key_bero, sybe_mandant, sybe_art, 0 as sybe_editor, 0 as sybe_edidat FROM dbo.sybe WHERE dbo.sybe.sybe_mandant=@Mandant";
            _SqlInsert = "INSERT INTO dbo.sybe (sybe_key_berechtigung, sybe_key_bero, sybe_mandant, sybe_art, sybe_editor, sybe_edidat) VALUES (@SybeKeyBerechtigung, @SybeKeyBero, @SybeMandant, @SybeArt, @SybeEditor,@SybeEdidat)";
            // Binds only @Mandant, so it deletes every sybe row of the mandant.
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.sybe WHERE sybe_mandant = @Mandant";
        }
    public ObservableCollection<Sybe> HoleDistinct(ServerParameter parameter, System.Collections.Generic.IList<Filterkriterium> filterkriterien)
    {
      return _HoleAlleFuerFilter(parameter, filterkriterien, SqlSelectDistinct);
    }

        /// <summary>
        /// Empty because the only delete statement here needs no element values.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Sybe element)
        {
            return new IDataParameter[]
            {
            };
        }

        /// <summary>
        /// sybe_editor and sybe_edidat are sent on insert but are not read back when loading.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Sybe element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@SybeKeyBerechtigung", element.sybe_key_berechtigung),
          Abfragen.ErzeugeParameter("@SybeKeyBero", element.sybe_key_bero),
          Abfragen.ErzeugeParameter("@SybeMandant", element.sybe_mandant),
          Abfragen.ErzeugeParameter("@SybeArt", element.sybe_art),
          Abfragen.ErzeugeParameter("@SybeEditor", element.sybe_editor),
          Abfragen.ErzeugeParameter("@SybeEdidat", element.sybe_edidat)
        };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Sybe element)
        {
            AktuelleFehlermeldungen = new SybePruefung().Pruefe(element);
        }
    }
}

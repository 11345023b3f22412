/*
 * Maps dbo.fobe rows, made up of fobe_key_formular, fobe_key_berechtigung, fobe_key_bero and
 * fobe_mandant, to Fobe objects. Saving uses only an insert statement. Deletion goes through a
 * filter statement that removes all rows of a mandant. HoleDistinct loads each form and permission
 * pair once, with the role column set to 0.
 */
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FobeMapper : DatenMapper<Fobe>, IFobeMapper
    {
        private string SqlSelectDistinct;

        protected override void _PruefeSchluesselFelder(Fobe element)
        {

        }

        public override Fobe ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Fobe
            {
                fobe_key_formular = _ErmittleWert<string>(datensatz, "fobe_key_formular"),
                fobe_key_berechtigung = _ErmittleWert<string>(datensatz, "fobe_key_berechtigung"),
        fobe_key_bero = _ErmittleWert<int>(datensatz, "fobe_key_bero"),
        fobe_mandant = _ErmittleWert<byte>(datensatz, "fobe_mandant")};
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.fobe WHERE fobe_mandant = @Mandant";
      // The role and editor columns are replaced by 0, so rows that differ only in fobe_key_bero
      // collapse into one. For example, (F, B, role 3) and (F, B, role 5) come back as a single
      // Fobe with fobe_key_bero 0.
      SqlSelectDistinct = "SELECT DISTINCT fobe_key_formular, fobe_key_berechtigung, 0 as fobe_key_bero, fobe_mandant,0 as fobe_editor, 0 as fobe_edidat FROM dbo.fobe WHERE dbo.fobe.fobe_mandant=@Mandant";
            _SqlInsert = "INSERT INTO dbo.fobe (fobe_key_formular, fobe_key_berechtigung, fobe_key_bero, fobe_mandant, fobe_editor, fobe_edidat) VALUES (@FobeKeyFormular, @FobeKeyBerechtigung,@FobeKeyBero,@FobeMandant, @FobeEditor,@FobeEdidat)";
            // Binds only @Mandant and no element key, so a filter delete clears all of the
            // mandant's rows at once.
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.fobe WHERE fobe_mandant = @Mandant";
        }
    public ObservableCollection<Fobe> HoleDistinct(ServerParameter parameter, System.Collections.Generic.IList<Filterkriterium> filterkriterien)
    {
      return _HoleAlleFuerFilter(parameter, filterkriterien, SqlSelectDistinct);
    }
        /// <summary>
        /// Empty because the only delete statement set here takes no element values.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Fobe element)
        {
            return new IDataParameter[0];
        }

        /// <summary>
        /// fobe_editor and fobe_edidat are written on insert but are not read back by
        /// ErzeugeDatenObjektAus.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Fobe element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@FobeKeyFormular", element.fobe_key_formular),
                Abfragen.ErzeugeParameter("@FobeKeyBerechtigung", element.fobe_key_berechtigung),
          Abfragen.ErzeugeParameter("@FobeKeyBero", element.fobe_key_bero),
          Abfragen.ErzeugeParameter("@FobeMandant", element.fobe_mandant),
          Abfragen.ErzeugeParameter("@FobeEditor", element.fobe_editor),
          Abfragen.ErzeugeParameter("@FobeEdidat", element.fobe_edidat)
        };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Fobe element)
        {
            AktuelleFehlermeldungen = new FehlerObjekt();
        }
    }
}

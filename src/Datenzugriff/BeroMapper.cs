/*
 * Maps rows of dbo.bero for one mandant to Bero objects and back for the DatenMapper base class.
 * The base class runs the SQL strings set in _DefiniereGenerierteSqlStatements with the parameter
 * lists built here, so the parameter names must match the placeholders. Besides the generic
 * operations, the class offers a filtered load joined with dbo.robe and a check whether any role
 * exists for the mandant.
 */
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BeroMapper : DatenMapper<Bero>, IBeroMapper
    {
      /// <summary>
      /// Holds the join query for HoleAlleRollenFuerFilter and is set together with the inherited
      /// statements.
      /// </summary>
      private string SqlSelectAlleRollenFuerFilter;

        /// <summary>
        /// Left empty, so no key fields of a Bero are checked before it is stored.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Bero element)
        {
        }

        /// <summary>
        /// Reads six columns by name; bero_editor and bero_edidat are written on save but are not
        /// read back here.
        /// </summary>
        public override Bero ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Bero
            {
        bero_key_bero = _ErmittleWert<int>(datensatz, "bero_key_bero"),
        bero_mandant = _ErmittleWert<byte>(datensatz, "bero_mandant"),
        bero_bez = _ErmittleWert<string>(datensatz, "bero_bez"),
        bero_ist_standard = _ErmittleWert<bool>(datensatz, "bero_ist_standard"),
        bero_darf_alles = _ErmittleWert<bool>(datensatz, "bero_darf_alles"),
        bero_darf_merkmale_bearbeiten = _ErmittleWert<bool>(datensatz, "bero_darf_merkmale_bearbeiten")};
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.bero WHERE bero_mandant = @Mandant";
            // The insert and the update both write the constant 0 for bero_darf_alles, so the
            // element's own bero_darf_alles value is not stored by this mapper.
            _SqlInsert = @"INSERT INTO dbo.bero (bero_key_bero,bero_mandant,bero_bez,bero_ist_standard,bero_darf_alles,bero_darf_merkmale_bearbeiten,bero_editor,bero_edidat) VALUES (@BeroKeyBero,@BeroMandant,@BeroBez,@BeroIstStandard,0,@BeroDarfMerkmaleBearbeiten,@BeroEditor,@BeroEdidat)";
            _SqlUpdate = @"UPDATE dbo.bero SET bero_bez = @BeroBez, bero_ist_standard = @BeroIstStandard, bero_darf_alles = 0, bero_darf_merkmale_bearbeiten = @BeroDarfMerkmaleBearbeiten, bero_editor = @BeroEditor, bero_edidat = @BeroEdidat WHERE bero_key_bero = @BeroKeyBero AND bero_mandant = @BeroMandant";
      // The inner join returns a role once for each matching dbo.robe row of the same mandant. A
      // role linked to three robe rows appears three times, and a role with no robe rows is left
      // out.
      SqlSelectAlleRollenFuerFilter = @"SELECT * FROM dbo.bero INNER JOIN dbo.robe ON dbo.bero.bero_key_bero = dbo.robe.robe_key_bero AND dbo.bero.bero_mandant=dbo.robe.robe_mandant WHERE dbo.robe.robe_mandant=@Mandant";
      _SqlDelete = "DELETE FROM dbo.bero WHERE bero_key_bero=@BeroKeyBero AND bero_mandant=@BeroMandant";
        }
      public ObservableCollection<Bero> HoleAlleRollenFuerFilter(ServerParameter serverParameter, System.Collections.Generic.IList<Filterkriterium> filterkriterien)
      {
        return _HoleAlleFuerFilter(serverParameter, filterkriterien, SqlSelectAlleRollenFuerFilter);
      }
      /// <summary>
      /// Loads the full list through HoleAlle and returns true when it has at least one entry.
      /// </summary>
      public bool SindRollenDefiniert(ServerParameter parameter)
      {
        var liste = HoleAlle(parameter);
        return liste.Count > 0;
      }
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Bero element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@BeroKeyBero", element.bero_key_bero),
            Abfragen.ErzeugeParameter("@BeroMandant", element.bero_mandant)
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Bero element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@BeroKeyBero", element.bero_key_bero),
          Abfragen.ErzeugeParameter("@BeroMandant", element.bero_mandant),
          Abfragen.ErzeugeParameter("@BeroBez", element.bero_bez),
          Abfragen.ErzeugeParameter("@BeroIstStandard", element.bero_ist_standard),
          Abfragen.ErzeugeParameter("@BeroDarfMerkmaleBearbeiten", element.bero_darf_merkmale_bearbeiten),
          Abfragen.ErzeugeParameter("@BeroEditor", element.bero_editor),
          Abfragen.ErzeugeParameter("@BeroEdidat", element.bero_edidat)
        };
        }

        /// <summary>
        /// No validator runs for Bero; the error state is simply replaced by a new FehlerObjekt.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Bero element)
        {
            AktuelleFehlermeldungen = new FehlerObjekt();
        }
    }
}

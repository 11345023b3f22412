/*
 * Person search over dbo.pers with address data from dbo.adre. HoleSuchergebnis passes the
 * caller's filter criteria to the inherited HoleAlleFuerFilter, and ErzeugeDatenObjektAus maps
 * each row into StPersAuswahl and builds a display name.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
  public class StPersAuswahlMapper : DatenMapper<StPersAuswahl>, IStPersAuswahlMapper
  {
    /// <summary>
    /// The list is passed on unchanged; this class adds no criteria of its own, unlike the supplier
    /// search.
    /// </summary>
    public ObservableCollection<StPersAuswahl> HoleSuchergebnis(ServerParameter serverParameter,
      System.Collections.Generic.IList<Filterkriterium> filterkriterien)
    {
      return HoleAlleFuerFilter(serverParameter, filterkriterien);
    }

    public override StPersAuswahl ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      StPersAuswahl stPersAuswahl = new StPersAuswahl
      {
        pers_mandant = _ErmittleWert<byte>(datensatz, "pers_mandant"),
        pers_key_pers = _ErmittleWert<int>(datensatz, "pers_key_pers"),
        pers_pers = _ErmittleWert<decimal>(datensatz, "pers_pers"),
        pers_kurz = _ErmittleWert<string>(datensatz , "pers_kurz"),
        adre_name1 = _ErmittleWert<string>(datensatz, "adre_name1"),
        adre_name2 = _ErmittleWert<string>(datensatz, "adre_name2"),
        adre_land = _ErmittleWert<string>(datensatz , "adre_land"),
        adre_plz = _ErmittleWert<string>(datensatz , "adre_plz"),
        adre_ort = _ErmittleWert<string>(datensatz , "adre_ort"),
        adre_strasse = _ErmittleWert<string>(datensatz , "adre_strasse"),
        adre_hausnummer = _ErmittleWert<string>(datensatz , "adre_hausnummer"),
        adre_email = _ErmittleWert<string>(datensatz , "adre_email")
      };
      // Joins name1 and name2 with a space, then trims. 'Nord' with null gives 'Nord', null with
      // 'Handel' gives 'Handel', and two nulls give an empty string.
      stPersAuswahl.AnzeigeName = (stPersAuswahl.adre_name1 + " " + stPersAuswahl.adre_name2).Trim();
      return stPersAuswahl;
    }

    protected override void _DefiniereGenerierteSqlStatements()
    {
      // The join has no adre_typ condition, so a person with several address rows yields one row
      // for each, and a person with none gets NULL address fields. @Mandant restricts the result
      // to one tenant.
      _SqlSelectAlle = @"
SELECT pers_mandant, pers_key_pers, pers_pers, pers_kurz,
       adre_name1, adre_name2, adre_land, adre_plz, adre_ort, adre_strasse, adre_hausnummer, adre_email
  FROM dbo.pers
  LEFT JOIN dbo.adre ON adre_mandant = pers_mandant AND adre_key_adre = pers_key_pers
 WHERE pers_mandant = @Mandant
   <<PlatzhalterWhere>>
 ORDER BY pers_pers";
    }

    protected override void _PruefeSchluesselFelder(StPersAuswahl element)
    {
      throw new NotImplementedException();
    }

    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(StPersAuswahl element)
    {
      throw new NotImplementedException();
    }

    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(StPersAuswahl element)
    {
      throw new NotImplementedException();
    }
  }
}

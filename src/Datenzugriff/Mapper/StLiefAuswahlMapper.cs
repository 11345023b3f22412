/*
 * Finds suppliers for a StLiefSuche. SucheLieferantenFuer asks the filter builder for criteria,
 * formats a select capped at 2000 rows, and hands both to the inherited _HoleAlleFuerFilter;
 * ErzeugeDatenObjektAus turns the resulting rows into StLiefAuswahl objects. The filter builder is
 * fixed at construction: either a new StLiefFilterErsteller or one passed in.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Data;

namespace ElvoNex.Datenzugriff
{
  public class StLiefAuswahlMapper : DatenMapper<StLiefAuswahl>, IStLiefAuswahlMapper
  {
    /// <summary>
    /// Upper bound for TOP. Matches beyond this are cut off, and because the query sorts by
    /// lief_lief, the lowest supplier numbers are the ones kept.
    /// </summary>
    private const int _MaximaleAnzahlTreffer = 2000;
    private readonly IStLiefFilterErsteller _StLiefFilterErsteller;

    public StLiefAuswahlMapper():this(new StLiefFilterErsteller()){}

    public StLiefAuswahlMapper(IStLiefFilterErsteller stLiefFilterErsteller)
    {
      _StLiefFilterErsteller = stLiefFilterErsteller;
    }

    public IList<StLiefAuswahl> SucheLieferantenFuer(ServerParameter parameter, StLiefSuche stLiefSuche)
    {
      return _ErstelleListe(parameter, stLiefSuche);
    }

    private IList<StLiefAuswahl> _ErstelleListe(ServerParameter serverParameter, StLiefSuche stLiefSuche)
    {
      var filter = _ErzeugeFilter(serverParameter, stLiefSuche);
      var statement = _ErzeugeStatement();
      return _HoleAlleFuerFilter(serverParameter, filter, statement);
    }

    private IList<Filterkriterium> _ErzeugeFilter(ServerParameter serverParameter, StLiefSuche stLiefSuche)
    {
      return _StLiefFilterErsteller.ErzeugeFilterFuer(serverParameter, stLiefSuche);
    }

    /// <summary>
    /// string.Format turns TOP {0} into TOP 2000, and &lt;&lt;PlatzhalterWhere&gt;&gt; passes
    /// through unchanged because it has no braces. The join has no adre_typ or adre_ansart
    /// condition; the default StLiefFilterErsteller adds both as criteria instead.
    /// </summary>
    private string _ErzeugeStatement()
    {
      return string.Format(@"
SELECT TOP {0} lief_key_lief, lief_lief, lief_kurz, adre_name1, adre_land, adre_plz, adre_ort, adre_strasse, adre_Hausnummer, lief_ilnummer, adre_email
  FROM dbo.lief
  LEFT JOIN dbo.adre ON adre_mandant = lief_mandant AND adre_key_adre = lief_key_lief
 WHERE lief_mandant = @Mandant
  <<PlatzhalterWhere>>
 ORDER BY lief_lief", _MaximaleAnzahlTreffer);
    }

    public override StLiefAuswahl ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      // Column names differ from property names here; for example, lief_ilnummer goes to Gln and
      // adre_ort goes to Stadt.
      return new StLiefAuswahl
      {
        KeyLief = _ErmittleWert<int>(datensatz, "lief_key_lief"),
        LieferantenNr = _ErmittleWert<decimal>(datensatz, "lief_lief"),
        LiefKurz = _ErmittleWert<string>(datensatz, "lief_kurz"),
        Name = _ErmittleWert<string>(datensatz, "adre_name1"),
        Land = _ErmittleWert<string>(datensatz, "adre_land"),
        Plz = _ErmittleWert<string>(datensatz, "adre_plz"),
        Stadt = _ErmittleWert<string>(datensatz, "adre_ort"),
        Strasse = _ErmittleWert<string>(datensatz, "adre_strasse"),
        Hausnummer = _ErmittleWert<string>(datensatz, "adre_Hausnummer"),
        Gln = _ErmittleWert<string>(datensatz, "lief_ilnummer"),
        Email = _ErmittleWert<string>(datensatz, "adre_email")
      };
    }

    protected override void _PruefeSchluesselFelder(StLiefAuswahl element)
    {}

    /// <summary>
    /// Left empty because the statement is built per call in _ErzeugeStatement.
    /// </summary>
    protected override void _DefiniereGenerierteSqlStatements()
    {}

    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(StLiefAuswahl element)
    {
      throw new System.NotImplementedException();
    }

    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(StLiefAuswahl element)
    {
      throw new System.NotImplementedException();
    }
  }
}

/*
 * Maps dbo.fhpt to Fhpt objects through the DatenMapper base, keyed by the three columns
 * fhpt_fhpt, fhpt_ferl and fhpt_fkat, with no tenant scope. The base runs the statements defined
 * here with parameter arrays built from the element in question, and rows become objects through
 * ErzeugeDatenObjektAus. Two extra queries return sorted ObservableCollection results. Validation
 * messages come from FhptPruefung.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;

using Newtonsoft.Json;

using ElvoNex.Backend.Basis;


using GlobaleDefinitionen;
using GlobaleDefinitionen.Backend;

namespace ElvoNex.Datenzugriff
{
  public class FhptMapper : DatenMapper<Fhpt>, IFhptMapper
  {
    #region zusätzliche Statements

    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // The short list is the same unfiltered, unordered select as _SqlSelectAlle.
      _SqlSelectKurzliste = "SELECT * FROM dbo.fhpt ";
    }
    #endregion

    public ObservableCollection<Fhpt> HoleAlleSortiert(ServerParameter serverParameter)
    {
      // Ordered by fhpt_fkat, then fhpt_ferl, then fhpt_fhpt, so rows sharing the first two key
      // parts stay adjacent.
      string Sql = "SELECT * FROM dbo.fhpt ORDER BY fhpt_fkat, fhpt_ferl, fhpt_fhpt";

      // The statement has no placeholders, so no parameters are passed.
      IDataParameter[] ParameterListe = null;
      return new ObservableCollection<Fhpt>(_HoleElementeFuer(serverParameter, Sql, ParameterListe));
    }

    public ObservableCollection<Fhpt> HoleAlleSortiertDistinct(ServerParameter serverParameter)
    {
      // DISTINCT over fhpt_fhpt and fhpt_Bez merges rows that differ only in fhpt_ferl, fhpt_fkat
      // or edit data. None of those columns is in the result.
      string Sql = "SELECT DISTINCT fhpt_fhpt, fhpt_Bez FROM dbo.fhpt ORDER BY fhpt_fhpt";

      IDataParameter[] ParameterListe = null;
      return new ObservableCollection<Fhpt>(_HoleElementeFuer(serverParameter, Sql, ParameterListe));
    }

    #region Basis-Statements

    protected override void _DefiniereGenerierteSqlStatements()
    {
      _SqlSelectAlle = "SELECT * FROM dbo.fhpt ";
      // Every key-based statement binds all three key parameters, and a missing one leaves a
      // placeholder unbound. The update sets only fhpt_Bez and the edit columns, so keys stay
      // unchanged.
      _SqlSelectEinen = "SELECT * FROM dbo.fhpt WHERE fhpt_fhpt = @FhptFhpt   AND fhpt_ferl = @FhptFerl   AND fhpt_fkat = @FhptFkat";
      _SqlDelete = "DELETE FROM dbo.fhpt WHERE fhpt_fhpt = @FhptFhpt   AND fhpt_ferl = @FhptFerl   AND fhpt_fkat = @FhptFkat";
      _SqlUpdate = " UPDATE dbo.fhpt    SET fhpt_Bez = @FhptBez,        fhpt_editor = @FhptEditor,        fhpt_editdat = @FhptEditdat WHERE fhpt_fhpt = @FhptFhpt   AND fhpt_ferl = @FhptFerl   AND fhpt_fkat = @FhptFkat";
      _SqlInsert = "INSERT dbo.fhpt (fhpt_fhpt, fhpt_ferl, fhpt_fkat, fhpt_Bez,   fhpt_editor, fhpt_editdat) VALUES (@FhptFhpt, @FhptFerl, @FhptFkat, @FhptBez,   @FhptEditor, @FhptEditdat)";
    }

    #endregion



    #region Grundfunktionen

    protected override void _PruefeSchluesselFelder(Fhpt element)
    {
      // A blank value in any of the three key parts raises an ArgumentException without a message.
      if
      (
        string.IsNullOrWhiteSpace(element.fhpt_fhpt)
        ||
        string.IsNullOrWhiteSpace(element.fhpt_ferl)
        ||
        string.IsNullOrWhiteSpace(element.fhpt_fkat)
      )
      {
        throw new ArgumentException();
      }
    }

    public override Fhpt ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      Fhpt FhptNeu = new Fhpt()
      {
        fhpt_fhpt = _ErmittleWert<string>(datensatz, "fhpt_fhpt"),
        fhpt_ferl = _ErmittleWert<string>(datensatz, "fhpt_ferl"),
        fhpt_fkat = _ErmittleWert<string>(datensatz, "fhpt_fkat"),
        fhpt_bez= _ErmittleWert<string>(datensatz, "fhpt_Bez"),
        fhpt_editor = _ErmittleWert<short>(datensatz, "fhpt_editor"),
        fhpt_editdat = _ErmittleWert<DateTime>(datensatz, "fhpt_editdat"),
      };
      FhptNeu.Status = ElementStatus.OK;
      return FhptNeu;
    }



    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Fhpt element)
    {
      // Covers every placeholder in _SqlInsert and _SqlUpdate, including all three key parts.
      return new IDataParameter[]
        {
        Abfragen.ErzeugeParameter("@FhptFhpt", element.fhpt_fhpt),
        Abfragen.ErzeugeParameter("@FhptFerl", element.fhpt_ferl),
        Abfragen.ErzeugeParameter("@FhptFkat", element.fhpt_fkat),
        Abfragen.ErzeugeParameter("@FhptBez", element.fhpt_bez),
        Abfragen.ErzeugeParameter("@FhptEditor", element.fhpt_editor),
        Abfragen.ErzeugeParameter("@FhptEditdat", element.fhpt_editdat),
        };
    }



    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Fhpt element)
    {
      // The three key parts, matching the WHERE clause of _SqlDelete.
      return new IDataParameter[]
        {
        Abfragen.ErzeugeParameter("@FhptFhpt", element.fhpt_fhpt),
        Abfragen.ErzeugeParameter("@FhptFerl", element.fhpt_ferl),
        Abfragen.ErzeugeParameter("@FhptFkat", element.fhpt_fkat),
        };
    }

    protected override void _SetzeAktuelleFehlermeldungenFuer(Fhpt element)
    {
      // Replaces the previous messages with the result of a new FhptPruefung.
      AktuelleFehlermeldungen = new FhptPruefung().Pruefe(element);
    }

    #endregion
  }
}

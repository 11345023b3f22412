/*
 * Maps dbo.ferl, which has no tenant column, to Ferl objects through the DatenMapper base, with
 * the composite key ferl_ferl plus ferl_fkat. Besides the base statements, it offers two sorted
 * list queries whose rows pass through _HoleElementeFuer into ObservableCollection instances.
 * Values are read with _ErmittleWert rather than with direct casts. Validation messages come from
 * FerlPruefung.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;

using Newtonsoft.Json;

using ElvoNex.Backend.Basis;

using ElvoNex.Resourcen.Texte;

using GlobaleDefinitionen;
using GlobaleDefinitionen.Backend;

namespace ElvoNex.Datenzugriff
{
  public class FerlMapper: DatenMapper<Ferl>, IFerlMapper
  {
    #region zusätzliche Statements

    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // The short list is the same unfiltered, unordered select as _SqlSelectAlle.
      _SqlSelectKurzliste = "SELECT * FROM dbo.ferl ";
    }
    #endregion

    public ObservableCollection<Ferl> HoleAlleSortiert(ServerParameter serverParameter)
    {
      // Sorted by ferl_fkat first, then by ferl_ferl, so rows sharing a ferl_fkat stay adjacent.
      string Sql = "SELECT * FROM dbo.ferl ORDER BY ferl_fkat, ferl_ferl";

      // The statement has no placeholders, so no parameters are passed.
      IDataParameter[] ParameterListe = null;
      return new ObservableCollection<Ferl>(_HoleElementeFuer(serverParameter, Sql, ParameterListe));
    }

    public ObservableCollection<Ferl> HoleAlleSortiertDistinct(ServerParameter serverParameter)
    {
      // Selects only ferl_ferl and ferl_Bez. DISTINCT merges rows that share code and description
      // across different ferl_fkat values, so the query supplies no ferl_fkat, editor or date
      // columns for them.
      string Sql = "SELECT DISTINCT ferl_ferl, ferl_Bez FROM dbo.ferl ORDER BY ferl_ferl";
      IDataParameter[] ParameterListe = null;

      ObservableCollection<Ferl> KollektionFerlSammlung = new ObservableCollection<Ferl>(_HoleElementeFuer(serverParameter, Sql, ParameterListe));
      return KollektionFerlSammlung;
    }

    #region Basis-Statements

    protected override void _DefiniereGenerierteSqlStatements()
    {
      _SqlSelectAlle = "SELECT * FROM dbo.ferl ";
      // Every key-based statement needs both @FerlFerl and @FerlFkat. The update changes only
      // ferl_Bez, ferl_editor and ferl_editdat, so it never alters a key.
      _SqlSelectEinen = "SELECT * FROM dbo.ferl WHERE ferl_ferl = @FerlFerl   AND ferl_fkat = @FerlFkat";
      _SqlDelete = "DELETE FROM dbo.ferl WHERE ferl_ferl = @FerlFerl   AND ferl_fkat = @FerlFkat";
      _SqlUpdate = " UPDATE dbo.ferl    SET ferl_Bez = @FerlBez,        ferl_editor = @FerlEditor,        ferl_editdat = @FerlEditdat WHERE ferl_ferl = @FerlFerl   AND ferl_fkat = @FerlFkat";
      _SqlInsert = "INSERT dbo.ferl (ferl_ferl, ferl_fkat, ferl_Bez, ferl_editor,   ferl_editdat) VALUES (@FerlFerl, @FerlFkat, @FerlBez, @FerlEditor,   @FerlEditdat)";
    }

    #endregion



    #region Grundfunktionen

    protected override void _PruefeSchluesselFelder(Ferl element)
    {
      // Both key parts must be non-blank, otherwise an ArgumentException without a message is
      // thrown.
      if
      (
        string.IsNullOrWhiteSpace(element.ferl_ferl)
        ||
        string.IsNullOrWhiteSpace(element.ferl_fkat)
      )
      {
        throw new ArgumentException();
      }
    }

    public override Ferl ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      Ferl FerlNeu = new Ferl()
      {
        ferl_ferl = _ErmittleWert<string>(datensatz, "ferl_ferl"),
        ferl_fkat = _ErmittleWert<string>(datensatz, "ferl_fkat"),
        ferl_bez= _ErmittleWert<string>(datensatz, "ferl_Bez"),
        ferl_editor = _ErmittleWert<short>(datensatz, "ferl_editor"),
        ferl_editdat = _ErmittleWert<DateTime>(datensatz, "ferl_editdat"),
      };
      FerlNeu.Status = ElementStatus.OK;
      return FerlNeu;
    }



    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Ferl element)
    {
      // Covers every placeholder in _SqlInsert and _SqlUpdate.
      return new IDataParameter[]
        {
        Abfragen.ErzeugeParameter("@FerlFerl", element.ferl_ferl),
        Abfragen.ErzeugeParameter("@FerlFkat", element.ferl_fkat),
        Abfragen.ErzeugeParameter("@FerlBez", element.ferl_bez),
        Abfragen.ErzeugeParameter("@FerlEditor", element.ferl_editor),
        Abfragen.ErzeugeParameter("@FerlEditdat", element.ferl_editdat),
        };
    }



    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Ferl element)
    {
      // Just the two key parts used by the WHERE clause of _SqlDelete.
      return new IDataParameter[]
        {
        Abfragen.ErzeugeParameter("@FerlFerl", element.ferl_ferl),
        Abfragen.ErzeugeParameter("@FerlFkat", element.ferl_fkat),
        };
    }

    protected override void _SetzeAktuelleFehlermeldungenFuer(Ferl element)
    {
      // Replaces the previous messages with the result of a new FerlPruefung.
      AktuelleFehlermeldungen = new FerlPruefung().Pruefe(element);
    }

    #endregion
  }
}

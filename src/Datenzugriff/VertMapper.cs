/*
 * Moves rows of the vert table to and from Vert objects for the DatenMapper base, keyed by Mandant
 * and vert_key_vert. It also reports the highest vert_vert number per Mandant. The base class
 * takes the SQL from both statement-definition overrides and binds values from the parameter-list
 * builders. HoleLetzteVerteilungsnummer reads its rows through _FuehreSqlStatementAus, which maps
 * them with ErzeugeDatenObjektAus. An extra statement, _SqlDeleteFuerFilter, deletes every row of
 * a Mandant.
 */
using System;
using System.Data;
using System.Linq;

using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
  public class VertMapper : DatenMapper<Vert>, IVertMapper
  {
    /// <summary>
    /// Query text for HoleLetzteVerteilungsnummer; it stays null until
    /// _DefiniereZusaetzlicheSqlStatements has run.
    /// </summary>
    private string _SqlSelectLetzteVerteilungsnummer;

    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // The short list is set only here, not among the generated statements. It selects just the
      // vert_mandant column.
      _SqlSelectKurzliste = @"SELECT vert_mandant FROM dbo.vert WHERE vert_mandant = @Mandant";

      // Sorting by vert_vert descending and taking one row yields the row with the highest number
      // for the Mandant.
      _SqlSelectLetzteVerteilungsnummer = @"SELECT TOP 1 * FROM dbo.vert WHERE vert_mandant = @Mandant ORDER BY vert_vert DESC";
    }

    /// <summary>
    /// Returns the vert_vert of that top row, or 0 when the Mandant has no rows. For example, rows
    /// numbered 3 and 7 give 7.
    /// </summary>
    public int HoleLetzteVerteilungsnummer(ServerParameter parameter)
    {
      var items = _FuehreSqlStatementAus(parameter, _SqlSelectLetzteVerteilungsnummer);
      if (!items.HatElemente())
        return 0;

      return items.First().vert_vert;
    }

    protected override void _DefiniereGenerierteSqlStatements()
    {
      _SqlSelectAlle = @"SELECT * FROM dbo.vert WHERE vert_mandant = @Mandant";

      _SqlSelectEinen = @"SELECT * FROM vert WHERE vert_mandant = @VertMandant   AND vert_key_vert = @VertKeyVert";

      _SqlDelete = @"DELETE FROM vert WHERE vert_mandant = @VertMandant   AND vert_key_vert = @VertKeyVert";

      // The update may change vert_vert and every other non-key column. Only the Mandant and
      // vert_key_vert locate the row.
      _SqlUpdate = @" UPDATE vert    SET vert_vert = @VertVert,        vert_bez = @VertBez,        vert_filialen = @VertFilialen,        vert_filialkeys = @VertFilialkeys,        vert_editor = @VertEditor,        vert_editdat = @VertEditdat,        vert_manuelle_eingabe = @VertManuelleEingabe WHERE vert_mandant = @VertMandant   AND vert_key_vert = @VertKeyVert";

      _SqlInsert = @"INSERT vert (vert_mandant, vert_key_vert, vert_vert, vert_bez,   vert_filialen, vert_filialkeys, vert_editor, vert_editdat,   vert_manuelle_eingabe) VALUES (@VertMandant, @VertKeyVert, @VertVert, @VertBez,   @VertFilialen, @VertFilialkeys, @VertEditor, @VertEditdat,   @VertManuelleEingabe)";

      // Deletes every row of the Mandant bound to @Mandant, not a single element.
      _SqlDeleteFuerFilter = @"DELETE FROM vert WHERE vert_mandant = @Mandant";
    }

    /// <summary>
    /// Only the Mandant is checked, so any vert_key_vert value passes. A Mandant of 0 or less
    /// raises an ArgumentException with no message.
    /// </summary>
    protected override void _PruefeSchluesselFelder(Vert element)
    {
      if (element.vert_mandant <= 0)

      {

        throw new ArgumentException();

      }
    }

    /// <summary>
    /// vert_manuelle_eingabe is read as a plain bool. The Gespeichert status marks the object as
    /// already stored.
    /// </summary>
    public override Vert ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      var result = new Vert();

      result.vert_mandant = _ErmittleWert<byte>(datensatz, "vert_mandant");

      result.vert_key_vert = _ErmittleWert<int>(datensatz, "vert_key_vert");

      result.vert_vert = _ErmittleWert<int>(datensatz, "vert_vert");

      result.vert_bez = _ErmittleWert<string>(datensatz, "vert_bez");

      result.vert_filialen = _ErmittleWert<string>(datensatz, "vert_filialen");

      result.vert_filialkeys = _ErmittleWert<string>(datensatz, "vert_filialkeys");

      result.vert_editor = _ErmittleWert<short>(datensatz, "vert_editor");

      result.vert_editdat = _ErmittleWert<DateTime>(datensatz, "vert_editdat");

      result.vert_manuelle_eingabe = _ErmittleWert<bool>(datensatz, "vert_manuelle_eingabe");

      result.Status = GlobaleDefinitionen.ElementStatus.Gespeichert;

      return result;
    }

    /// <summary>
    /// One array of nine parameters serves both update and insert, so it must name every
    /// placeholder in _SqlUpdate and _SqlInsert.
    /// </summary>
    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Vert element)
    {
      var result = new IDataParameter[]
      {
      Abfragen.ErzeugeParameter("@VertMandant", element.vert_mandant),
      Abfragen.ErzeugeParameter("@VertKeyVert", element.vert_key_vert),
      Abfragen.ErzeugeParameter("@VertVert", element.vert_vert),
      Abfragen.ErzeugeParameter("@VertBez", element.vert_bez),
      Abfragen.ErzeugeParameter("@VertFilialen", element.vert_filialen),
      Abfragen.ErzeugeParameter("@VertFilialkeys", element.vert_filialkeys),
      Abfragen.ErzeugeParameter("@VertEditor", element.vert_editor),
      Abfragen.ErzeugeParameter("@VertEditdat", element.vert_editdat),
      Abfragen.ErzeugeParameter("@VertManuelleEingabe", element.vert_manuelle_eingabe)
      };

      return result;
    }

    /// <summary>
    /// Binds only the two key columns used by _SqlDelete.
    /// </summary>
    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Vert element)
    {
      var result = new IDataParameter[]
      {
      Abfragen.ErzeugeParameter("@VertMandant", element.vert_mandant),
      Abfragen.ErzeugeParameter("@VertKeyVert", element.vert_key_vert)
      };

      return result;
    }

    /// <summary>
    /// Replaces AktuelleFehlermeldungen with the VertPruefung result.
    /// </summary>
    protected override void _SetzeAktuelleFehlermeldungenFuer(Vert element)
    {
      AktuelleFehlermeldungen = new VertPruefung().Pruefe(element);
    }
  }
}

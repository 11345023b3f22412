/*
 * Moves rows of dbo.spra to and from Spra objects for the DatenMapper base, keyed by Mandant and
 * the text code spra_spr. The base class takes the SQL from _DefiniereGenerierteSqlStatements and
 * binds values from the parameter-list builders. It turns each row it reads into a Spra with
 * ErzeugeDatenObjektAus.
 */
using System;
using System.Data;

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
  public class SpraMapper : DatenMapper<Spra>, ISpraMapper
  {
    /// <summary>
    /// The update changes only spra_bez and the editor fields. The key columns stay fixed and serve
    /// only to find the row.
    /// </summary>
    protected override void _DefiniereGenerierteSqlStatements()
    {
      _SqlSelectAlle = @"SELECT * FROM dbo.spra WHERE spra_mandant = @Mandant";

      _SqlSelectKurzliste = @"SELECT * FROM dbo.spra WHERE spra_mandant = @Mandant";

      _SqlSelectEinen = @"SELECT * FROM dbo.spra WHERE spra_mandant = @SpraMandant   AND spra_spr = @SpraSpr";

      _SqlDelete = @"DELETE FROM dbo.spra WHERE spra_mandant = @SpraMandant   AND spra_spr = @SpraSpr";

      _SqlUpdate = @" UPDATE dbo.spra    SET spra_bez = @SpraBez,        spra_editor = @SpraEditor,        spra_editdat = @SpraEditdat WHERE spra_mandant = @SpraMandant   AND spra_spr = @SpraSpr";

      _SqlInsert = @"INSERT dbo.spra (spra_mandant, spra_spr, spra_bez, spra_editor,   spra_editdat) VALUES (@SpraMandant, @SpraSpr, @SpraBez, @SpraEditor,   @SpraEditdat)";
    }

    /// <summary>
    /// Both key parts must be set: a positive Mandant and a non-blank spra_spr. Otherwise it throws
    /// an ArgumentException with no message.
    /// </summary>
    protected override void _PruefeSchluesselFelder(Spra element)
    {
      if ((element.spra_mandant <= 0) || (string.IsNullOrWhiteSpace(element.spra_spr)))
      {
        throw new ArgumentException();
      }
    }

    /// <summary>
    /// The Gespeichert status marks objects built from rows as already stored.
    /// </summary>
    public override Spra ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      var result = new Spra();

      result.spra_mandant = _ErmittleWert<byte>(datensatz, "spra_mandant");

      result.spra_spr = _ErmittleWert<string>(datensatz, "spra_spr");

      result.spra_bez = _ErmittleWert<string>(datensatz, "spra_bez");

      result.spra_editor = _ErmittleWert<short>(datensatz, "spra_editor");

      result.spra_editdat = _ErmittleWert<DateTime>(datensatz, "spra_editdat");

      result.Status = GlobaleDefinitionen.ElementStatus.Gespeichert;

      return result;
    }

    /// <summary>
    /// One array serves both update and insert, so it must hold every placeholder either statement
    /// uses.
    /// </summary>
    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Spra element)
    {
      var result = new IDataParameter[]
      {
      Abfragen.ErzeugeParameter("@SpraMandant", element.spra_mandant),
      Abfragen.ErzeugeParameter("@SpraSpr", element.spra_spr),
      Abfragen.ErzeugeParameter("@SpraBez", element.spra_bez),
      Abfragen.ErzeugeParameter("@SpraEditor", element.spra_editor),
      Abfragen.ErzeugeParameter("@SpraEditdat", element.spra_editdat)
      };

      return result;
    }

    /// <summary>
    /// Binds only the two key columns used by _SqlDelete.
    /// </summary>
    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Spra element)
    {
      var result = new IDataParameter[]
      {
      Abfragen.ErzeugeParameter("@SpraMandant", element.spra_mandant),
      Abfragen.ErzeugeParameter("@SpraSpr", element.spra_spr)
      };

      return result;
    }

    /// <summary>
    /// Replaces AktuelleFehlermeldungen with the SpraPruefung result.
    /// </summary>
    protected override void _SetzeAktuelleFehlermeldungenFuer(Spra element)
    {
      AktuelleFehlermeldungen = new SpraPruefung().Pruefe(element);
    }
  }
}

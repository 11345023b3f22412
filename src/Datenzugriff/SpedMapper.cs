/*
 * Moves rows of dbo.sped to and from Sped objects for the DatenMapper base, keyed by Mandant and
 * the integer sped_key_sped. The base class takes the SQL from _DefiniereGenerierteSqlStatements
 * and binds values from the two parameter-list builders. It turns each row it reads into a Sped
 * with ErzeugeDatenObjektAus.
 */
using System;
using System.Data;

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
  public class SpedMapper : DatenMapper<Sped>, ISpedMapper
  {
    protected override void _DefiniereGenerierteSqlStatements()
    {
      _SqlSelectAlle = @"SELECT * FROM dbo.sped WHERE sped_mandant = @Mandant";

      _SqlSelectKurzliste = @"SELECT * FROM dbo.sped WHERE sped_mandant = @Mandant";

      _SqlSelectEinen = @"SELECT * FROM dbo.sped WHERE sped_mandant = @SpedMandant   AND sped_key_sped = @SpedKeySped";

      _SqlDelete = @"DELETE FROM dbo.sped WHERE sped_mandant = @SpedMandant   AND sped_key_sped = @SpedKeySped";

      _SqlUpdate = @" UPDATE dbo.sped    SET sped_kuerzel = @SpedKuerzel,        sped_editor = @SpedEditor,        sped_editdat = @SpedEditdat WHERE sped_mandant = @SpedMandant   AND sped_key_sped = @SpedKeySped";

      _SqlInsert = @"INSERT dbo.sped (sped_mandant, sped_key_sped, sped_kuerzel, sped_editor,   sped_editdat) VALUES (@SpedMandant, @SpedKeySped, @SpedKuerzel, @SpedEditor,   @SpedEditdat)";
    }

    /// <summary>
    /// Only the Mandant is checked, so a sped_key_sped of 0 or a negative value passes. A Mandant
    /// of 0 or less raises an ArgumentException with no message.
    /// </summary>
    protected override void _PruefeSchluesselFelder(Sped element)
    {
      if (element.sped_mandant <= 0)

      {

        throw new ArgumentException();

      }
    }

    /// <summary>
    /// The Gespeichert status marks objects built from database rows as already stored.
    /// </summary>
    public override Sped ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      var result = new Sped();

      result.sped_mandant = _ErmittleWert<byte>(datensatz, "sped_mandant");

      result.sped_key_sped = _ErmittleWert<int>(datensatz, "sped_key_sped");

      result.sped_kuerzel = _ErmittleWert<string>(datensatz, "sped_kuerzel");

      result.sped_editor = _ErmittleWert<short>(datensatz, "sped_editor");

      result.sped_editdat = _ErmittleWert<DateTime>(datensatz, "sped_editdat");

      result.Status = GlobaleDefinitionen.ElementStatus.Gespeichert;

      return result;
    }

    /// <summary>
    /// One array serves both update and insert. Its names must cover every placeholder in
    /// _SqlUpdate and _SqlInsert.
    /// </summary>
    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Sped element)
    {
      var result = new IDataParameter[]
      {
      Abfragen.ErzeugeParameter("@SpedMandant", element.sped_mandant),
      Abfragen.ErzeugeParameter("@SpedKeySped", element.sped_key_sped),
      Abfragen.ErzeugeParameter("@SpedKuerzel", element.sped_kuerzel),
      Abfragen.ErzeugeParameter("@SpedEditor", element.sped_editor),
      Abfragen.ErzeugeParameter("@SpedEditdat", element.sped_editdat)
      };

      return result;
    }

    /// <summary>
    /// Binds only the two key columns used by _SqlDelete.
    /// </summary>
    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Sped element)
    {
      var result = new IDataParameter[]
      {
      Abfragen.ErzeugeParameter("@SpedMandant", element.sped_mandant),
      Abfragen.ErzeugeParameter("@SpedKeySped", element.sped_key_sped)
      };

      return result;
    }

    /// <summary>
    /// Replaces AktuelleFehlermeldungen with the SpedPruefung result.
    /// </summary>
    protected override void _SetzeAktuelleFehlermeldungenFuer(Sped element)
    {
      AktuelleFehlermeldungen = new SpedPruefung().Pruefe(element);
    }
  }
}

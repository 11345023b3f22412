/*
 * Moves rows of dbo.vere to and from Vere objects for the DatenMapper base, keyed by Mandant and
 * the text code vere_verein. The base class takes the SQL from _DefiniereGenerierteSqlStatements
 * and binds values from the parameter-list builders. It builds objects from rows with
 * ErzeugeDatenObjektAus. The update and insert cover all nine columns, including memo, catalogue
 * prefix, catalogue flag and vere_key_lief.
 */
using System;
using System.Data;

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
  public class VereMapper : DatenMapper<Vere>, IVereMapper
  {
    protected override void _DefiniereGenerierteSqlStatements()
    {
      _SqlSelectAlle = @"SELECT * FROM dbo.vere WHERE vere_mandant = @Mandant";

      _SqlSelectKurzliste = @"SELECT * FROM dbo.vere WHERE vere_mandant = @Mandant";

      _SqlSelectEinen = @"SELECT * FROM dbo.vere WHERE vere_mandant = @VereMandant   AND vere_verein = @VereVerein";

      _SqlDelete = @"DELETE FROM dbo.vere WHERE vere_mandant = @VereMandant   AND vere_verein = @VereVerein";

      // Seven non-key columns are rewritten on each update. A null in any of them is written as
      // given, because the update sets every column.
      _SqlUpdate = @" UPDATE dbo.vere    SET vere_bez = @VereBez,        vere_memo = @VereMemo,        vere_Katalogpraefix = @VereKatalogpraefix,        vere_Katalogersteller = @VereKatalogersteller,        vere_editor = @VereEditor,        vere_editdat = @VereEditdat,        vere_key_lief = @VereKeyLief WHERE vere_mandant = @VereMandant   AND vere_verein = @VereVerein";

      _SqlInsert = @"INSERT dbo.vere (vere_mandant, vere_verein, vere_bez, vere_memo,   vere_Katalogpraefix, vere_Katalogersteller, vere_editor, vere_editdat,   vere_key_lief) VALUES (@VereMandant, @VereVerein, @VereBez, @VereMemo,   @VereKatalogpraefix, @VereKatalogersteller, @VereEditor, @VereEditdat,   @VereKeyLief)";
    }

    /// <summary>
    /// Both key parts must be set: a positive Mandant and a non-blank vere_verein. Otherwise it
    /// throws an ArgumentException with no message.
    /// </summary>
    protected override void _PruefeSchluesselFelder(Vere element)
    {
      if ((element.vere_mandant <= 0) || (string.IsNullOrWhiteSpace(element.vere_verein)))
      {
        throw new ArgumentException();
      }
    }

    /// <summary>
    /// The Gespeichert status marks objects built from rows as already stored.
    /// </summary>
    public override Vere ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      var result = new Vere();

      result.vere_mandant = _ErmittleWert<byte>(datensatz, "vere_mandant");

      result.vere_verein = _ErmittleWert<string>(datensatz, "vere_verein");

      result.vere_bez = _ErmittleWert<string>(datensatz, "vere_bez");

      result.vere_memo = _ErmittleWert<string>(datensatz, "vere_memo");

      result.vere_katalogpraefix = _ErmittleWert<string>(datensatz, "vere_Katalogpraefix");

      // Read as bool? because the catalogue flag can be absent, unlike the plain int read for
      // vere_key_lief.
      result.vere_katalogersteller = _ErmittleWert<bool?>(datensatz, "vere_Katalogersteller");

      result.vere_editor = _ErmittleWert<short>(datensatz, "vere_editor");

      result.vere_editdat = _ErmittleWert<DateTime>(datensatz, "vere_editdat");

      result.vere_key_lief = _ErmittleWert<int>(datensatz, "vere_key_lief");

      result.Status = GlobaleDefinitionen.ElementStatus.Gespeichert;

      return result;
    }

    /// <summary>
    /// One array of nine parameters serves both update and insert. Adding a column means adding it
    /// here and to both statements.
    /// </summary>
    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Vere element)
    {
      var result = new IDataParameter[]
      {
      Abfragen.ErzeugeParameter("@VereMandant", element.vere_mandant),
      Abfragen.ErzeugeParameter("@VereVerein", element.vere_verein),
      Abfragen.ErzeugeParameter("@VereBez", element.vere_bez),
      Abfragen.ErzeugeParameter("@VereMemo", element.vere_memo),
      Abfragen.ErzeugeParameter("@VereKatalogpraefix", element.vere_katalogpraefix),
      Abfragen.ErzeugeParameter("@VereKatalogersteller", element.vere_katalogersteller),
      Abfragen.ErzeugeParameter("@VereEditor", element.vere_editor),
      Abfragen.ErzeugeParameter("@VereEditdat", element.vere_editdat),
      Abfragen.ErzeugeParameter("@VereKeyLief", element.vere_key_lief)
      };

      return result;
    }

    /// <summary>
    /// Binds only the two key columns used by _SqlDelete.
    /// </summary>
    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Vere element)
    {
      var result = new IDataParameter[]
      {
      Abfragen.ErzeugeParameter("@VereMandant", element.vere_mandant),
      Abfragen.ErzeugeParameter("@VereVerein", element.vere_verein)
      };

      return result;
    }

    /// <summary>
    /// Replaces AktuelleFehlermeldungen with the VerePruefung result.
    /// </summary>
    protected override void _SetzeAktuelleFehlermeldungenFuer(Vere element)
    {
      AktuelleFehlermeldungen = new VerePruefung().Pruefe(element);
    }
  }
}

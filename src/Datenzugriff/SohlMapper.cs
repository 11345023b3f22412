/*
 * Moves rows of dbo.sohl to and from Sohl objects for the DatenMapper base, and also finds the
 * next free numeric sohl_sohle code for a Mandant. The base class fills its SQL fields through the
 * two statement-definition overrides. It then binds values from the parameter-list builders when
 * saving or deleting, and turns each row it reads into an object with ErzeugeDatenObjektAus.
 * HoleNeuesKennzeichen relies on _SqlSelectMaxKennzeichen having been set by
 * _DefiniereZusaetzlicheSqlStatements.
 */
using System;
using System.Data;
using System.Linq;

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
  public class SohlMapper : DatenMapper<Sohl>, ISohlMapper
  {
    /// <summary>
    /// Scalar query text used by HoleNeuesKennzeichen; it stays null until
    /// _DefiniereZusaetzlicheSqlStatements has run.
    /// </summary>
    private string _SqlSelectMaxKennzeichen;

    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // Only all-digit codes below 999 count. Among those, it keeps codes whose successor (code +
      // 1 as text) is not in use and takes the smallest, or 0 if none qualify. Example: codes "1",
      // "2", "5" leave 2 and 5 as candidates, so the query returns 2.
      _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, sohl_sohle)), 0)     
  FROM dbo.sohl   
 WHERE sohl_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', sohl_sohle) = 0  
   AND (PATINDEX('%[A-Za-z]%', sohl_sohle) > 0 OR CONVERT(INT, sohl.sohl_sohle) < 999)
   AND NOT EXISTS(SELECT sohl_mandant from dbo.sohl A where A.sohl_mandant = sohl.sohl_mandant AND A.sohl_sohle = CONVERT(VARCHAR(3), CONVERT(INT, sohl.sohl_sohle) + 1))";
    }

    /// <summary>
    /// Adds one to the query result to get the first free code in the lowest gap. With "1", "2",
    /// "5" it returns "3", and with no numeric codes it returns "1". The cast expects the scalar to
    /// arrive as a boxed int.
    /// </summary>
    public string HoleNeuesKennzeichen(ServerParameter serverParameter)
    {
      var statementParameter = new IDataParameter[]
      {
        Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)
      };

      var ergebnis = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, statementParameter);
      ergebnis++;

      // Invariant culture keeps the digits free of any culture-specific formatting.
      return ergebnis.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    protected override void _DefiniereGenerierteSqlStatements()
    {
      _SqlSelectAlle = @"SELECT * FROM dbo.sohl WHERE sohl_mandant = @Mandant";

      _SqlSelectKurzliste = @"SELECT * FROM dbo.sohl WHERE sohl_mandant = @Mandant";

      _SqlSelectEinen = @"SELECT * FROM dbo.sohl WHERE sohl_mandant = @SohlMandant   AND sohl_sohle = @SohlSohle";

      _SqlDelete = @"DELETE FROM dbo.sohl WHERE sohl_mandant = @SohlMandant   AND sohl_sohle = @SohlSohle";

      _SqlUpdate = @" UPDATE dbo.sohl    SET sohl_bez = @SohlBez,        sohl_editor = @SohlEditor,        sohl_editdat = @SohlEditdat WHERE sohl_mandant = @SohlMandant   AND sohl_sohle = @SohlSohle";

      _SqlInsert = @"INSERT dbo.sohl (sohl_mandant, sohl_sohle, sohl_bez, sohl_editor,   sohl_editdat) VALUES (@SohlMandant, @SohlSohle, @SohlBez, @SohlEditor,   @SohlEditdat)";
    }

    /// <summary>
    /// A row is only addressed when both key parts are set: a positive Mandant and a non-blank
    /// sohl_sohle; otherwise it throws an ArgumentException with no message.
    /// </summary>
    protected override void _PruefeSchluesselFelder(Sohl element)
    {
      if ((element.sohl_mandant <= 0) || (string.IsNullOrWhiteSpace(element.sohl_sohle)))
      {
        throw new ArgumentException();
      }
    }

    /// <summary>
    /// Column names must match dbo.sohl. The Gespeichert status marks the object as already stored.
    /// </summary>
    public override Sohl ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      var result = new Sohl();

      result.sohl_mandant = _ErmittleWert<byte>(datensatz, "sohl_mandant");

      result.sohl_sohle = _ErmittleWert<string>(datensatz, "sohl_sohle");

      result.sohl_bez = _ErmittleWert<string>(datensatz, "sohl_bez");

      result.sohl_editor = _ErmittleWert<short>(datensatz, "sohl_editor");

      result.sohl_editdat = _ErmittleWert<DateTime>(datensatz, "sohl_editdat");

      result.Status = GlobaleDefinitionen.ElementStatus.Gespeichert;

      return result;
    }

    /// <summary>
    /// One array serves both _SqlUpdate and _SqlInsert, so every parameter name used in either
    /// statement must appear here.
    /// </summary>
    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Sohl element)
    {
      var result = new IDataParameter[]
      {
      Abfragen.ErzeugeParameter("@SohlMandant", element.sohl_mandant),
      Abfragen.ErzeugeParameter("@SohlSohle", element.sohl_sohle),
      Abfragen.ErzeugeParameter("@SohlBez", element.sohl_bez),
      Abfragen.ErzeugeParameter("@SohlEditor", element.sohl_editor),
      Abfragen.ErzeugeParameter("@SohlEditdat", element.sohl_editdat)
      };

      return result;
    }

    /// <summary>
    /// Only the two key parts are bound, matching the WHERE clause of _SqlDelete.
    /// </summary>
    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Sohl element)
    {
      var result = new IDataParameter[]
      {
      Abfragen.ErzeugeParameter("@SohlMandant", element.sohl_mandant),
      Abfragen.ErzeugeParameter("@SohlSohle", element.sohl_sohle)
      };

      return result;
    }

    /// <summary>
    /// Replaces AktuelleFehlermeldungen with the SohlPruefung result for this element.
    /// </summary>
    protected override void _SetzeAktuelleFehlermeldungenFuer(Sohl element)
    {
      AktuelleFehlermeldungen = new SohlPruefung().Pruefe(element);
    }
  }
}

/*
 * Moves rows of dbo.trmk to and from Trmk objects for the DatenMapper base, keyed by trademark
 * text and Mandant. It also finds the next free numeric trademark for a Mandant.
 * ErzeugeEinenNeuenTrmkKey needs _SqlSelectMaxTrmkTrademark to have been set by
 * _DefiniereZusaetzlicheSqlStatements. Unlike the select-one, update and delete statements,
 * select-all and short-list carry no Mandant filter.
 */
using System;
using System.Linq;
using System.Data;

using Resourcen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
  public class TrmkMapper : DatenMapper<Trmk>, ITrmkMapper
  {
    private string _SqlSelectMaxTrmkTrademark;

    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // Only all-digit trademarks below 9999 count. Among those, it keeps codes whose successor
      // (code + 1 as up to four characters of text) is not in use and takes the smallest, or 0 if
      // none qualify. Example: "100", "101", "200" leave 101 and 200, so the query returns 101.
      _SqlSelectMaxTrmkTrademark = @"
SELECT ISNULL(MIN(CONVERT(INT, trmk_trademark)), 0)     
  FROM dbo.trmk   
 WHERE trmk_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', trmk_Trademark) = 0  
   AND (PATINDEX('%[A-Za-z]%', trmk_Trademark) > 0 OR CONVERT(INT, trmk.trmk_trademark) < 9999)
   AND NOT EXISTS(SELECT trmk_mandant from dbo.trmk T where T.trmk_mandant = trmk.trmk_Mandant AND trmk_Trademark = CONVERT(VARCHAR(4), CONVERT(INT, trmk.trmk_trademark) + 1))";
    }

    /// <summary>
    /// Adds one to the query result: with "100", "101", "200" it returns "102", and with no numeric
    /// trademarks it returns "1". The cast expects a boxed int scalar.
    /// </summary>
    public string ErzeugeEinenNeuenTrmkKey(ServerParameter serverParameter)
    {
      var statementParameter = new IDataParameter[]
      {
        Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)
      };

      var ergebnis = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxTrmkTrademark, statementParameter);
      ergebnis++;

      return ergebnis.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    protected override void _DefiniereGenerierteSqlStatements()
    {
      // There is no WHERE clause, so these two queries return the rows of every Mandant.
      _SqlSelectAlle = @"SELECT * FROM dbo.trmk ";

      _SqlSelectKurzliste = @"SELECT * FROM dbo.trmk ";

      _SqlSelectEinen = @"SELECT * FROM dbo.trmk WHERE trmk_Trademark = @TrmkTrademark   AND trmk_Mandant = @TrmkMandant";

      _SqlDelete = @"DELETE FROM dbo.trmk WHERE trmk_Trademark = @TrmkTrademark   AND trmk_Mandant = @TrmkMandant";

      // The update changes only trmk_Bez and the editor fields. The row is found by trademark and
      // Mandant.
      _SqlUpdate = @" UPDATE dbo.trmk    SET trmk_Bez = @TrmkBez,        trmk_editor = @TrmkEditor,        trmk_editdat = @TrmkEditdat WHERE trmk_Trademark = @TrmkTrademark   AND trmk_Mandant = @TrmkMandant";

      _SqlInsert = @"INSERT dbo.trmk (trmk_Trademark, trmk_Mandant, trmk_Bez, trmk_editor,   trmk_editdat) VALUES (@TrmkTrademark, @TrmkMandant, @TrmkBez, @TrmkEditor,   @TrmkEditdat)";
    }

    /// <summary>
    /// Both key parts must be set: a non-blank trademark and a positive Mandant. Otherwise it
    /// throws an ArgumentException with no message.
    /// </summary>
    protected override void _PruefeSchluesselFelder(Trmk element)
    {
      if ((string.IsNullOrWhiteSpace(element.trmk_trademark)) || (element.trmk_mandant <= 0))
      {
        throw new ArgumentException();
      }
    }

    /// <summary>
    /// The column names keep the mixed casing used in the SQL statements.
    /// </summary>
    public override Trmk ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      var result = new Trmk();

      result.trmk_trademark = _ErmittleWert<string>(datensatz, "trmk_Trademark");

      result.trmk_mandant = _ErmittleWert<byte>(datensatz, "trmk_Mandant");

      result.trmk_bez = _ErmittleWert<string>(datensatz, "trmk_Bez");

      result.trmk_editor = _ErmittleWert<short>(datensatz, "trmk_editor");

      result.trmk_editdat = _ErmittleWert<DateTime>(datensatz, "trmk_editdat");

      result.Status = GlobaleDefinitionen.ElementStatus.Gespeichert;

      return result;
    }

    /// <summary>
    /// One array serves both update and insert, and it must name every placeholder in _SqlUpdate
    /// and _SqlInsert.
    /// </summary>
    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Trmk element)
    {
      var result = new IDataParameter[]
      {
      Abfragen.ErzeugeParameter("@TrmkTrademark", element.trmk_trademark),
      Abfragen.ErzeugeParameter("@TrmkMandant", element.trmk_mandant),
      Abfragen.ErzeugeParameter("@TrmkBez", element.trmk_bez),
      Abfragen.ErzeugeParameter("@TrmkEditor", element.trmk_editor),
      Abfragen.ErzeugeParameter("@TrmkEditdat", element.trmk_editdat)
      };

      return result;
    }

    /// <summary>
    /// Binds only the trademark and Mandant used by _SqlDelete.
    /// </summary>
    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Trmk element)
    {
      var result = new IDataParameter[]
      {
      Abfragen.ErzeugeParameter("@TrmkTrademark", element.trmk_trademark),
      Abfragen.ErzeugeParameter("@TrmkMandant", element.trmk_mandant)
      };

      return result;
    }

    /// <summary>
    /// Replaces AktuelleFehlermeldungen with the TrmkPruefung result.
    /// </summary>
    protected override void _SetzeAktuelleFehlermeldungenFuer(Trmk element)
    {
      AktuelleFehlermeldungen = new TrmkPruefung().Pruefe(element);
    }
  }
}

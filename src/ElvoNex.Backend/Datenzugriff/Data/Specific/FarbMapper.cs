/*
 * Reads and writes rows of dbo.farb for one tenant (farb_mandant) through the DatenMapper base,
 * which gets its SQL text from the two _Definiere overrides and its parameter arrays from the two
 * _ErstelleParameterListe overrides. Rows become Farb objects through ErzeugeDatenObjektAus, and
 * key fields are checked in _PruefeSchluesselFelder. Validation messages come from FarbPruefung.
 * HoleNeuesKennzeichen adds a tenant-scoped query that proposes the next free numeric color code.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;

using Newtonsoft.Json;

using ElvoNex.Backend.Basis;


using GlobaleDefinitionen;
using GlobaleDefinitionen.Backend;

namespace ElvoNex.Datenzugriff
{
  /// <summary>
  /// Die Datenbank-Zugriffe für die Tabelle Farb
  /// </summary>
  public class FarbMapper: DatenMapper<Farb>, IFarbMapper
  {
    #region zusätzliche Statements

    /// <summary>
    /// Scalar query run by HoleNeuesKennzeichen; it stays null until
    /// _DefiniereZusaetzlicheSqlStatements has set it.
    /// </summary>
    private string _SqlSelectMaxKennzeichen;

    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // Among the tenant's codes that contain no letter and convert to an int below 999, returns
      // the smallest one whose successor, compared as text, is not yet stored, or 0 if none
      // qualify. Example: with codes 1, 2, 5 it returns 2, since 1 is followed by the existing 2
      // and 3 is free.
      _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, farb_farbe)), 0)     
  FROM dbo.farb   
 WHERE farb_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', farb_farbe) = 0  
   AND (PATINDEX('%[A-Za-z]%', farb_farbe) > 0 OR CONVERT(INT, farb.farb_farbe) < 999)
   AND NOT EXISTS(SELECT farb_mandant from dbo.farb A where A.farb_mandant = farb.farb_mandant AND A.farb_farbe = CONVERT(VARCHAR(3), CONVERT(INT, farb.farb_farbe) + 1))";
    }

    public string HoleNeuesKennzeichen(ServerParameter serverParameter)
    {
      IDataParameter[] Parameterliste = { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };

      object NextNr = Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, Parameterliste, CommandType.Text);
      // The unboxing cast needs exactly the INT the SQL yields; ISNULL keeps the scalar from being
      // DBNull.
      int IntNextNr = (int)NextNr;
      // With codes 1, 2, 5 the scalar is 2, so the result is "3"; a tenant with no numeric codes
      // gets "1".
      ++IntNextNr;
      return IntNextNr.ToString(CultureInfo.InvariantCulture);
    }
    #endregion



    #region Basis-Statements

    protected override void _DefiniereGenerierteSqlStatements()
    {
      // The list queries filter by @Mandant, while the single-row, delete and update statements
      // use the composite key @FarbMandant plus @FarbFarbe.
      _SqlSelectAlle = "SELECT * FROM dbo.farb WHERE farb_mandant = @Mandant";
      _SqlSelectKurzliste = "SELECT * FROM dbo.farb WHERE farb_mandant = @Mandant";
      _SqlSelectEinen = "SELECT * FROM dbo.farb WHERE farb_mandant = @FarbMandant   AND farb_farbe = @FarbFarbe";
      _SqlDelete = "DELETE FROM dbo.farb WHERE farb_mandant = @FarbMandant   AND farb_farbe = @FarbFarbe";
      _SqlUpdate = " UPDATE dbo.farb    SET farb_bez = @FarbBez,        farb_zisgrp = @FarbZisgrp,        farb_editor = @FarbEditor,        farb_editdat = @FarbEditdat WHERE farb_mandant = @FarbMandant   AND farb_farbe = @FarbFarbe";
      _SqlInsert = "INSERT dbo.farb (farb_mandant, farb_farbe, farb_bez, farb_zisgrp,   farb_editor, farb_editdat) VALUES (@FarbMandant, @FarbFarbe, @FarbBez, @FarbZisgrp,   @FarbEditor, @FarbEditdat)";
    }

    #endregion



    #region Grundfunktionen

    protected override void _PruefeSchluesselFelder(Farb element)
    {
      // The tenant must be positive and the code non-blank, otherwise an ArgumentException without
      // a message is thrown.
      if (element.farb_mandant <= 0 || string.IsNullOrWhiteSpace(element.farb_farbe))
      {
        throw new ArgumentException();
      }
    }



    public override Farb ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      // Direct casts need the column types to match exactly (tinyint to byte, smallint to short).
      // Only farb_zisgrp tolerates DBNull; a NULL in any other column makes its cast throw.
      // Strings are trimmed to drop padding.
      Farb FarbNeu = new Farb()
      {
        farb_mandant = (byte)datensatz["farb_mandant"],
        farb_farbe = ((string)datensatz["farb_farbe"]).Trim(),
        farb_bez = ((string)datensatz["farb_bez"]).Trim(),
        farb_zisgrp = ((datensatz["farb_zisgrp"] == System.DBNull.Value) ? null : ((string)datensatz["farb_zisgrp"]).Trim()),
        farb_editor = (short)datensatz["farb_editor"],
        farb_editdat = (DateTime)datensatz["farb_editdat"],
      };

      FarbNeu.Status = ElementStatus.OK;

      return FarbNeu;
    }



    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Farb element)
    {
      // The names cover every placeholder in _SqlInsert and _SqlUpdate.
      return new IDataParameter[]
        {
        Abfragen.ErzeugeParameter("@FarbMandant", element.farb_mandant),
        Abfragen.ErzeugeParameter("@FarbFarbe", element.farb_farbe),
        Abfragen.ErzeugeParameter("@FarbBez", element.farb_bez),
        Abfragen.ErzeugeParameter("@FarbZisgrp", element.farb_zisgrp),
        Abfragen.ErzeugeParameter("@FarbEditor", element.farb_editor),
        Abfragen.ErzeugeParameter("@FarbEditdat", element.farb_editdat),
        };
    }



    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Farb element)
    {
      // Only the two key columns, matching the WHERE clause of _SqlDelete.
      return new IDataParameter[]
        {
        Abfragen.ErzeugeParameter("@FarbMandant", element.farb_mandant),
        Abfragen.ErzeugeParameter("@FarbFarbe", element.farb_farbe),
        };
    }

    protected override void _SetzeAktuelleFehlermeldungenFuer(Farb element)
    {
      // Replaces the previous messages with the result of a new FarbPruefung instead of adding to
      // them.
      AktuelleFehlermeldungen = new FarbPruefung().Pruefe(element);
    }

    #endregion

  }
}

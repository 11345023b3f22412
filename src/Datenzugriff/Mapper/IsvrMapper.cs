/*
 * Maps rows of dbo.isvr to Isvr objects and back on top of DatenMapper. Two methods fill the
 * inherited SQL fields, ErzeugeDatenObjektAus turns each read row into an Isvr, and the parameter
 * builders feed insert, update and delete. isvr_haendlerid is the key column for the single
 * select, the update and the delete. HoleFuerBenutzer adds a lookup that finds the rows whose id
 * is the start of a user name.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
  public class IsvrMapper : DatenMapper<Isvr>, IIsvrMapper
  {
    /// <summary>
    /// Only assigned in _DefiniereZusaetzlicheSqlStatements and read by HoleFuerBenutzer, so that
    /// method must have run before the lookup.
    /// </summary>
    private string _SqlHolerFuerBenutzer;

    protected override void _DefiniereGenerierteSqlStatements()
    {
      _SqlSelectAlle = @"SELECT * FROM dbo.isvr WITH (NOLOCK) ";
      _SqlSelectEinen = @"SELECT * FROM dbo.isvr WITH (NOLOCK) WHERE isvr_haendlerid = @IsvrHaendlerid";
      _SqlDelete = @"DELETE FROM dbo.isvr WHERE isvr_haendlerid = @IsvrHaendlerid";
      _SqlUpdate = @" UPDATE dbo.isvr    SET isvr_servername = @IsvrServername,        isvr_datenbankname = @IsvrDatenbankname WHERE isvr_haendlerid = @IsvrHaendlerid";
      _SqlInsert = @"INSERT dbo.isvr (isvr_servername, isvr_haendlerid, isvr_datenbankname) VALUES (@IsvrServername, @IsvrHaendlerid, @IsvrDatenbankname)";
      _SqlDeleteFuerFilter = @"DELETE FROM dbo.isvr ";
    }

    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      _SqlSelectKurzliste = @"SELECT * FROM dbo.isvr WITH (NOLOCK) ";
      // Compares the id with the first LEN(id) characters of @Benutzer. For example, id 'AB12' and
      // user 'AB12xy' give SUBSTRING 'AB12', which is a match. If 'AB' also exists as an id, it
      // matches the same user too.
      _SqlHolerFuerBenutzer = @"SELECT * FROM dbo.isvr  WITH (NOLOCK) WHERE isvr_haendlerid = SUBSTRING(@Benutzer, 1, LEN(isvr_haendlerid))";
    }

    public ObservableCollection<Isvr> HoleFuerBenutzer(ServerParameter serverParameter, string benutzer)
    {
      _PruefeServerParameter(serverParameter);
      _Initialisiere();
      IDataParameter[] statementParameter =
      {
        Abfragen.ErzeugeParameter("@Benutzer", benutzer)
      };
      return _FuehreSqlStatementAus(serverParameter, statementParameter, _SqlHolerFuerBenutzer);
    }

    protected override void _PruefeSchluesselFelder(Isvr element)
    {
      // Null, empty or whitespace-only ids are rejected, because every keyed statement filters on
      // this column.
      if (String.IsNullOrWhiteSpace(element.isvr_haendlerid))
      {
        throw new ArgumentException();
      }
    }

    public override Isvr ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      var isvr = new Isvr();
      isvr.isvr_servername = _ErmittleWert<String>(datensatz, "isvr_servername");
      isvr.isvr_haendlerid = _ErmittleWert<String>(datensatz, "isvr_haendlerid");
      isvr.isvr_datenbankname = _ErmittleWert<String>(datensatz, "isvr_datenbankname");
      // Freshly read objects start as Unveraendert, since they match the stored row.
      isvr.Status = ElementStatus.Unveraendert;
      return isvr;
    }

    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Isvr element)
    {
      // One list serves both insert and update, because each of those statements uses all three
      // names.
      return new[]
      {
        Abfragen.ErzeugeParameter("@IsvrServername", element.isvr_servername),
        Abfragen.ErzeugeParameter("@IsvrHaendlerid", element.isvr_haendlerid),
        Abfragen.ErzeugeParameter("@IsvrDatenbankname", element.isvr_datenbankname)
      };
    }

    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Isvr element)
    {
      return new[]
      {
        Abfragen.ErzeugeParameter("@IsvrHaendlerid", element.isvr_haendlerid)
      };
    }

    protected override void _SetzeAktuelleFehlermeldungenFuer(Isvr element)
    {
      AktuelleFehlermeldungen = new IsvrPruefung().Pruefe(element);
    }
  }
}

/*
 * Read-only mapper for dbo.lize that loads a mandant's rows into Lize objects with
 * lize_anzahl_filialen, lize_anzahl_kassen and lize_lizenzierte_module. Speichere and every delete
 * entry point are overridden with empty bodies, so calling them changes nothing and raises no
 * error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ElvoNex.Basis.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
  public class LizeMapper : DatenMapper<Lize>, ILizeMapper
    {
      public LizeMapper()
        {
        }

        protected override void _PruefeSchluesselFelder(Lize element)
        {

        }

        /// <summary>
        /// lize_lizenzierte_module is read as one string and is not parsed here.
        /// </summary>
        public override Lize ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Lize
            {
            lize_mandant = _ErmittleWert<byte>(datensatz, "lize_mandant"),
            lize_anzahl_filialen = _ErmittleWert<byte>(datensatz, "lize_anzahl_filialen"),
            lize_anzahl_kassen = _ErmittleWert<byte>(datensatz, "lize_anzahl_kassen"),
            lize_lizenzierte_module = _ErmittleWert<String>(datensatz, "lize_lizenzierte_module")};
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.lize WHERE lize_mandant = @Mandant";
        }

        /// <summary>
        /// Empty parameter lists match the fact that no write or delete statement is set.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Lize element)
        {
            return new IDataParameter[0];
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Lize element)
        {
            return new IDataParameter[0];
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Lize element)
        {
            AktuelleFehlermeldungen = new FehlerObjekt();
        }
    /// <summary>
    /// Does nothing, so a changed Lize is not written back.
    /// </summary>
    public override void Speichere(ServerParameter parameter, Lize element)
    {
    }

    public override void Loesche(ServerParameter serverParameter, Lize element)
    {
    }


    public override void Loesche(ServerParameter serverParameter, Lize element, string sqlStatement)
    {
    }

    public override void LoescheFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
    {
    }
  }
}

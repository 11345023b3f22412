/*
 * Receipt search mapper that defines only the search statement. The base HoleSuchergebnis supplies
 * the hit limit and the @Mandant and @SuchText parameters. Each grouped row becomes a BelegSuche
 * marked unchanged.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Sucht Kassenbons (Belege) über die Bonnummer; je Bon Datum und Summe seiner Positionen.
    /// </summary>
    public class BelegSucheMapper : DatenMapper<BelegSuche>, IBelegSucheMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // {0} receives the maximum hit count through string.Format. Rows are grouped per
            // kabp_key_fili, kabp_kasse and kabp_bonnr. The bon number is compared as text, so a
            // LIKE pattern can match parts of it.
            _SqlSelectSuchergebnis = @"
SELECT TOP {0} kabp_mandant, kabp_key_fili, kabp_kasse, kabp_bonnr, MIN(kabp_editdat) AS kabp_editdat, SUM(kabp_vkist_gesamt) AS kabp_vkist_gesamt
  FROM dbo.kabp
 WHERE kabp_mandant = @Mandant
   AND CONVERT(VARCHAR, kabp_bonnr) LIKE @SuchText
 GROUP BY kabp_mandant, kabp_key_fili, kabp_kasse, kabp_bonnr
 ORDER BY kabp_bonnr, kabp_key_fili, kabp_kasse";
        }

        public override BelegSuche ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new BelegSuche
            {
                kabp_mandant = _ErmittleWert<byte>(datensatz, "kabp_mandant"),
                kabp_key_fili = _ErmittleWert<int>(datensatz, "kabp_key_fili"),
                kabp_kasse = _ErmittleWert<byte>(datensatz, "kabp_kasse"),
                kabp_bonnr = _ErmittleWert<int>(datensatz, "kabp_bonnr"),
                kabp_editdat = _ErmittleWert<System.DateTime?>(datensatz, "kabp_editdat"),
                kabp_vkist_gesamt = _ErmittleWert<decimal?>(datensatz, "kabp_vkist_gesamt"),
                Status = ElementStatus.Unveraendert
            };
        }
    }
}

/*
 * Searches suppliers with the base adapter's query but drops its lief_ilnummer check, so suppliers
 * whose number is null or blank are also found; the row mapping is inherited.
 */
namespace ElvoNex.Datenzugriff
{
    public class KatalogLiefOhneGlnSucheAdapter : KatalogLiefSucheAdapter
    {
        public override string SqlSelectSuchergebnis()
        {
            // Keeps TOP {0}, @Mandant and @SuchText exactly as in the base query.
            return @"
SELECT DISTINCT TOP {0} lief_mandant, lief_key_lief, lief_lief, lief_kurz, adre_name1, adre_plz, adre_ort, adre_land, lief_ilnummer, lief_mbw
    FROM dbo.lief
    LEFT JOIN dbo.adre ON adre_mandant = lief_mandant AND adre_key_adre = lief_key_lief AND adre_typ = 1 AND adre_ansart = 1
    WHERE lief_mandant= @Mandant
    AND lief_key_lief > 0
    AND lief_deldat IS NULL
    AND (CONVERT(VARCHAR, lief_lief) LIKE @SuchText OR lief_kurz LIKE @SuchText)
    ORDER BY lief_lief
";
        }
    }
}

/*
 * Looks up entries of dbo.kund for one Mandant by number or short name and maps each hit to a
 * FamilienmitgliedSuche with key, number and short name.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FamilienmitgliedSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // Rows with a kund_deldat value are left out. kund_kund is read as a decimal, so the
            // LIKE test on it works on the number converted to text.
            return "SELECT TOP {0} kund_key_kund, kund_kund, kund_kurz FROM dbo.kund WHERE kund_mandant = @Mandant AND kund_deldat IS NULL AND (kund_kund LIKE @SuchText OR  kund_kurz LIKE @SuchText) ORDER BY kund_kund";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new FamilienmitgliedSuche
                       {
                           kund_key_kund = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "kund_key_kund"),
                           kund_kund = AbfragenAusfuehrer.ErmittleWert<decimal>(datensatz, "kund_kund"),
                           kund_kurz = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "kund_kurz")
                       };
        }
    }
}

/*
 * Builds a search over dbo.kund for customers with a nonzero number whose number or short name
 * matches the text, and maps each row to a KundSuche.
 */
using ElvoNex.Tools;
using GlobaleDefinitionen;
using System.Data;

namespace ElvoNex.Datenzugriff.Mapper.Suche.Adapter
{
    public class KundeAdapter : IIAbbildungSucheAdapter
    {
        public string SqlSelectSuchergebnis()
        {
            // The kund_kurz output column is computed rather than read from the table: it is
            // 'Kunde ' followed by the number, so a kund_kund of 4711 with no decimal places gives
            // 'Kunde 4711'. The WHERE clause still tests the stored kund_kurz column.
            return @"
SELECT DISTINCT TOP {0} kund_mandant, kund_key_kund, kund_kund, 'Kunde ' + CONVERT(VARCHAR(12), kund_kund) AS kund_kurz
  FROM dbo.kund
 WHERE kund_kund <> 0
   AND (kund_kund LIKE @Suchtext OR kund_kurz LIKE @Suchtext)
  ORDER BY kund_kund";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // The computed kund_kurz value is stored in kdap_name. Each name passed to
            // ErmittleWert must match a column or alias in the SELECT.
            return new KundSuche()
            {
                kund_mandant = AbfragenAusfuehrer.ErmittleWert<byte>(datensatz, "kund_mandant"),
                kund_key_kund = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "kund_key_kund"),
                kund_kund = AbfragenAusfuehrer.ErmittleWert<decimal>(datensatz, "kund_kund"),
                kdap_name = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "kund_kurz")
            };
        }

        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }
    }
}

/*
 * Builds a tenant-scoped search over dbo.mwkz and maps each row to an MwkzSuche holding key,
 * description and two code fields.
 */
using System.Data;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class MwkzSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // Only rows with mwkz_auswaehlbar = 1 are returned. The text is matched against both
            // description and key, and the results follow key order.
            return @"SELECT TOP {0} mwkz_key_mwkz, mwkz_bez, mwkz_mwstkz, mwkz_mwst_typ FROM dbo.mwkz WHERE mwkz_mandant = @Mandant AND (mwkz_bez LIKE @SuchText OR mwkz_key_mwkz LIKE @SuchText)  AND mwkz_auswaehlbar = 1 ORDER BY mwkz_key_mwkz";
        }


        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new MwkzSuche()
            {
                mwkz_key_mwkz = AbfragenAusfuehrer.ErmittleWert<short>(datensatz, "mwkz_key_mwkz"),
                mwkz_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "mwkz_bez"),
                mwkz_mwstkz = AbfragenAusfuehrer.ErmittleWert<short>(datensatz, "mwkz_mwstkz"),
                mwkz_mwst_typ = AbfragenAusfuehrer.ErmittleWert<short>(datensatz, "mwkz_mwst_typ")
            };
        }
    }
}

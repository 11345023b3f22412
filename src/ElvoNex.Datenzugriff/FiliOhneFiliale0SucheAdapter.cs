/*
 * Supplies the search SQL and row conversion for the fili table to the generic search mapper,
 * which sets AbfragenAusfuehrer before rows are converted.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FiliOhneFiliale0SucheAdapter : IIAbbildungSucheAdapter
    {
        #region Implementation of IIAbbildungSucheAdapter

        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // Returns only rows without a deletion date and with a branch number other than 0; the
            // numeric fili_fili is matched with LIKE, and results are sorted by branch number.
            return "SELECT TOP {0} fili_key_fili, fili_fili, fili_kurz FROM dbo.fili WHERE fili_mandant = @Mandant AND fili_deldat IS NULL AND fili_fili <> 0 AND (fili_fili LIKE @SuchText OR  fili_kurz LIKE @SuchText) ORDER BY fili_fili";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // The key is read as int and the branch number as decimal; Status stays at its
            // default.
            return new FiliOhneFiliale0Suche
                   {
                       fili_key_fili = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "fili_key_fili")
                       , fili_fili = AbfragenAusfuehrer.ErmittleWert<decimal>(datensatz, "fili_fili")
                       , fili_kurz = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "fili_kurz")
                   };
        }

        #endregion
    }
}

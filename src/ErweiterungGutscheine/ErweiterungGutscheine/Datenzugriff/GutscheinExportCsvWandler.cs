/*
 * Passes each voucher through unchanged, so the CSV export formats the loaded voucher objects
 * directly.
 */
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class GutscheinExportCsvWandler : CsvWandlerBasis<Gutschein, Gutschein>
    {
        protected override Gutschein _Wandle(Gutschein export)
        {
            return export;
        }
    }
}

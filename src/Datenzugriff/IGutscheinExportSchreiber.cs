/*
 * Declares a CSV writer for Gutschein rows. Only BereiteCsvExportVor receives a file name; the
 * header, remaining-lines and per-row writes take none.
 */
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IGutscheinExportSchreiber
    {
        void SchreibeDateikopf();
        void BereiteCsvExportVor(string datei);
        void SchreibeVorhandeneRestzeilen();
        void SchreibeCsvZeile(Gutschein export);
    }
}

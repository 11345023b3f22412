/*
 * Matches the Gutschein export writer member for member but writes GutscheinHistorie rows. Here
 * too, only BereiteCsvExportVor gets a file name.
 */
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IGutscheinHistorieExportSchreiber
    {
        void SchreibeDateikopf();
        void BereiteCsvExportVor(string datei);
        void SchreibeVorhandeneRestzeilen();
        void SchreibeCsvZeile(GutscheinHistorie export);
    }
}

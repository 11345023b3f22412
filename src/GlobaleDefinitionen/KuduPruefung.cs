/*
 * Empty subclass: every check for Kudu comes from PruefungBasis<Kudu>.
 */
namespace GlobaleDefinitionen
{
    public class KuduPruefung : PruefungBasis<Kudu>
    {
    }
}

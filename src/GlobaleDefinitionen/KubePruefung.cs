/*
 * Empty subclass: every check for Kube comes from PruefungBasis<Kube>.
 */
namespace GlobaleDefinitionen
{
    public class KubePruefung : PruefungBasis<Kube>
    {
    }
}

/*
 * Empty subclass: every check for Kass comes from PruefungBasis<Kass>.
 */
namespace GlobaleDefinitionen
{
    public class KassPruefung : PruefungBasis<Kass>
    {
    }
}

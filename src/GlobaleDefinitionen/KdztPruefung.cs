/*
 * Empty subclass: every check for Kdzt comes from PruefungBasis<Kdzt>.
 */
namespace GlobaleDefinitionen
{
    public class KdztPruefung : PruefungBasis<Kdzt>
    {
    }
}

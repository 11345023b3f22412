/*
 * Empty subclass: every check for Kdte comes from PruefungBasis<Kdte>.
 */
namespace GlobaleDefinitionen
{
    public class KdtePruefung : PruefungBasis<Kdte>
    {
    }
}

/*
 * Empty subclass: every check for Iszu comes from PruefungBasis<Iszu>.
 */
namespace GlobaleDefinitionen
{
    public class IszuPruefung : PruefungBasis<Iszu>
    {
    }
}

/*
 * Empty subclass: every check for Kdza comes from PruefungBasis<Kdza>.
 */
namespace GlobaleDefinitionen
{
    public class KdzaPruefung : PruefungBasis<Kdza>
    {
    }
}

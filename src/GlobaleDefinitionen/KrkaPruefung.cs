/*
 * Empty subclass: every check for Krka comes from PruefungBasis<Krka>.
 */
namespace GlobaleDefinitionen
{
    public class KrkaPruefung : PruefungBasis<Krka>
    {
    }
}

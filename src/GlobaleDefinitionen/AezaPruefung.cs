/*
 * Binds PruefungBasis to Aeza and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AezaPruefung : PruefungBasis<Aeza>
    {
    }
}

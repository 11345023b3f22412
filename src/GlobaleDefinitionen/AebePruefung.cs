/*
 * Binds PruefungBasis to Aebe and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AebePruefung : PruefungBasis<Aebe>
    {
    }
}

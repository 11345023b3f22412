/*
 * Binds PruefungBasis to Acod and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AcodPruefung : PruefungBasis<Acod>
    {
    }
}

/*
 * Binds PruefungBasis to Lkor and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class LkorPruefung : PruefungBasis<Lkor>
    {
    }
}

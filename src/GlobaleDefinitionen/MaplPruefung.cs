/*
 * Binds PruefungBasis to Mapl and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class MaplPruefung : PruefungBasis<Mapl>
    {
    }
}

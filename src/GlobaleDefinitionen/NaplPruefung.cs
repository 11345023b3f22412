/*
 * Binds PruefungBasis to Napl and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class NaplPruefung : PruefungBasis<Napl>
    {
    }
}

/*
 * Binds PruefungBasis to Naen and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class NaenPruefung : PruefungBasis<Naen>
    {
    }
}

/*
 * Binds PruefungBasis to Liso and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class LisoPruefung : PruefungBasis<Liso>
    {
    }
}

/*
 * Binds PruefungBasis to Nave and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class NavePruefung : PruefungBasis<Nave>
    {
    }
}

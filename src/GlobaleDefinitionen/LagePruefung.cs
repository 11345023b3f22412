/*
 * Binds PruefungBasis to Lage and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class LagePruefung : PruefungBasis<Lage>
    {
    }
}

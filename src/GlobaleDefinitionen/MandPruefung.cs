/*
 * Binds PruefungBasis to Mand and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class MandPruefung : PruefungBasis<Mand>
    {
    }
}

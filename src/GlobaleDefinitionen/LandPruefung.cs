/*
 * Binds PruefungBasis to Land and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class LandPruefung : PruefungBasis<Land>
    {
    }
}

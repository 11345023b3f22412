/*
 * Binds PruefungBasis to Noei and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class NoeiPruefung : PruefungBasis<Noei>
    {
    }
}

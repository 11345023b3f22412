/*
 * Binds PruefungBasis to Napr and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class NaprPruefung : PruefungBasis<Napr>
    {
    }
}

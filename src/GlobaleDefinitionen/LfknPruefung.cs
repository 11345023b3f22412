/*
 * Binds PruefungBasis to Lfkn and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class LfknPruefung : PruefungBasis<Lfkn>
    {
    }
}

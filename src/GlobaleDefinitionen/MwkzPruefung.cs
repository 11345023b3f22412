/*
 * Binds PruefungBasis to Mwkz and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class MwkzPruefung : PruefungBasis<Mwkz>
    {
    }
}

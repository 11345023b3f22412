/*
 * Binds PruefungBasis to Mwst and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class MwstPruefung : PruefungBasis<Mwst>
    {
    }
}

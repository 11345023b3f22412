/*
 * Binds PruefungBasis to Aeik and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AeikPruefung : PruefungBasis<Aeik>
    {
    }
}

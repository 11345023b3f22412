/*
 * Binds PruefungBasis to Aeig and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AeigPruefung : PruefungBasis<Aeig>
    {
    }
}

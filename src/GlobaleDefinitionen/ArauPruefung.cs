/*
 * Binds PruefungBasis to Arau and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class ArauPruefung : PruefungBasis<Arau>
    {
    }
}

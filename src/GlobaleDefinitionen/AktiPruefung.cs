/*
 * Binds PruefungBasis to Akti and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AktiPruefung : PruefungBasis<Akti>
    {
    }
}

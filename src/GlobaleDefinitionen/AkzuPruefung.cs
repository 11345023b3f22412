/*
 * Binds PruefungBasis to Akzu and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AkzuPruefung : PruefungBasis<Akzu>
    {
    }
}

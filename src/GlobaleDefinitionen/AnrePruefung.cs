/*
 * Binds PruefungBasis to Anre and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AnrePruefung : PruefungBasis<Anre>
    {
    }
}

/*
 * Specializes the generic base PruefungBasis for Bran and declares no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class BranPruefung : PruefungBasis<Bran>
    {
    }
}

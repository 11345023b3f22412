/*
 * Specializes the generic base PruefungBasis for Beig and declares no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class BeigPruefung : PruefungBasis<Beig>
    {
    }
}

/*
 * Specializes the generic base PruefungBasis for Bldi and declares no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class BldiPruefung : PruefungBasis<Bldi>
    {
    }
}

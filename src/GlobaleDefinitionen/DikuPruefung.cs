/*
 * Specializes the generic base PruefungBasis for Diku and declares no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class DikuPruefung : PruefungBasis<Diku>
    {
    }
}

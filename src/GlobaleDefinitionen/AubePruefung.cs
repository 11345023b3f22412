/*
 * Specializes the generic base PruefungBasis for Aube and declares no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AubePruefung : PruefungBasis<Aube>
    {
    }
}

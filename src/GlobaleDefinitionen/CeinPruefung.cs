/*
 * Specializes the generic base PruefungBasis for Cein and declares no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class CeinPruefung : PruefungBasis<Cein>
    {
    }
}

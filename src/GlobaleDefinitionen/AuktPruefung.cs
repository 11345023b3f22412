/*
 * Specializes the generic base PruefungBasis for Aukt and declares no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AuktPruefung : PruefungBasis<Aukt>
    {
    }
}

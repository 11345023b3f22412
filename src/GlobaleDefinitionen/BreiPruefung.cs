/*
 * Specializes the generic base PruefungBasis for Brei and declares no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class BreiPruefung : PruefungBasis<Brei>
    {
    }
}

/*
 * Specializes the generic base PruefungBasis for Einl and declares no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class EinlPruefung : PruefungBasis<Einl>
    {
    }
}

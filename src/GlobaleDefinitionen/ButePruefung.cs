/*
 * Specializes the generic base PruefungBasis for Bute and declares no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class ButePruefung : PruefungBasis<Bute>
    {
    }
}

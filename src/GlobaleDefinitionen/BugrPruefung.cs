/*
 * Specializes the generic base PruefungBasis for Bugr and declares no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class BugrPruefung : PruefungBasis<Bugr>
    {
    }
}

/*
 * Specializes the generic base PruefungBasis for Erle and declares no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class ErlePruefung : PruefungBasis<Erle>
    {
    }
}

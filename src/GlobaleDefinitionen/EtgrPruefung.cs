/*
 * Specializes the generic base PruefungBasis for Etgr and declares no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class EtgrPruefung : PruefungBasis<Etgr>
    {
    }
}

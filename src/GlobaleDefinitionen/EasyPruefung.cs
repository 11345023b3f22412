/*
 * Specializes the generic base PruefungBasis for Easy and declares no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class EasyPruefung : PruefungBasis<Easy>
    {
    }
}

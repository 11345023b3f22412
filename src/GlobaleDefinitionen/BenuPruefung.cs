/*
 * Specializes the generic base PruefungBasis for Benu and declares no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class BenuPruefung : PruefungBasis<Benu>
    {
    }
}

/*
 * Specializes the generic base PruefungBasis for Attr and declares no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AttrPruefung : PruefungBasis<Attr>
    {
    }
}

/*
 * Adds nothing, so Grps rows are checked by PruefungBasis<Grps> alone.
 */
namespace GlobaleDefinitionen
{
    public class GrpsPruefung : PruefungBasis<Grps>
    {
    }
}

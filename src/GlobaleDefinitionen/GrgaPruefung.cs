/*
 * Has no members, so Grga rows get their checks from PruefungBasis<Grga>.
 */
namespace GlobaleDefinitionen
{
    public class GrgaPruefung : PruefungBasis<Grga>
    {
    }
}

/*
 * Empty body, so all checks of Guta rows come from PruefungBasis<Guta>.
 */
namespace GlobaleDefinitionen
{
    public class GutaPruefung : PruefungBasis<Guta>
    {
    }
}

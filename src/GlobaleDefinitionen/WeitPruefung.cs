/*
 * Checks Weit rows before saving, using the inherited Pruefe unchanged.
 */
namespace GlobaleDefinitionen
{
    public class WeitPruefung : PruefungBasis<Weit>
    {
    }
}

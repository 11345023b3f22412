/*
 * Checks Isvr rows before saving, using the inherited Pruefe unchanged.
 */
namespace GlobaleDefinitionen
{
    public class IsvrPruefung : PruefungBasis<Isvr>
    {
    }
}

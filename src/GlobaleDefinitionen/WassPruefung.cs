/*
 * Checks Wass rows before saving, using the inherited Pruefe unchanged.
 */
namespace GlobaleDefinitionen
{
    public class WassPruefung : PruefungBasis<Wass>
    {
    }
}

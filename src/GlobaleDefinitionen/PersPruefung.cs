/*
 * Checks Pers objects before saving, using the inherited Pruefe unchanged.
 */
namespace GlobaleDefinitionen
{
    public class PersPruefung : PruefungBasis<Pers>
    {
    }
}

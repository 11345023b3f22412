/*
 * Empty subclass: every check for Jobs comes from PruefungBasis<Jobs>.
 */
namespace GlobaleDefinitionen
{
    public class JobsPruefung : PruefungBasis<Jobs>
    {
    }
}

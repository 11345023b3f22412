/*
 * Adds no members, so all checking of Sybe comes from PruefungBasis<Sybe>.
 */
namespace GlobaleDefinitionen
{
    public class SybePruefung : PruefungBasis<Sybe>
    {
    }
}

/*
 * Adds no members, so all checking of Tief comes from PruefungBasis<Tief>.
 */
namespace GlobaleDefinitionen
{
    public class TiefPruefung : PruefungBasis<Tief>
    {
    }
}

/*
 * Adds no members, so all checking of Stkz comes from PruefungBasis<Stkz>.
 */
namespace GlobaleDefinitionen
{
    public class StkzPruefung : PruefungBasis<Stkz>
    {
    }
}

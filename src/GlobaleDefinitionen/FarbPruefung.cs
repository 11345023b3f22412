/*
 * Adds nothing of its own, so checks of Farb rows come entirely from PruefungBasis<Farb>.
 */
namespace GlobaleDefinitionen
{
    public class FarbPruefung : PruefungBasis<Farb>
    {
    }
}

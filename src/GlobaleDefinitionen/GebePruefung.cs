/*
 * Declares nothing, so Gebe rows are checked only through PruefungBasis<Gebe>.
 */
namespace GlobaleDefinitionen
{
    public class GebePruefung : PruefungBasis<Gebe>
    {
    }
}

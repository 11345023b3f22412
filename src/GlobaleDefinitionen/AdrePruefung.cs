/*
 * Binds PruefungBasis to Adre and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AdrePruefung : PruefungBasis<Adre>
    {
    }
}

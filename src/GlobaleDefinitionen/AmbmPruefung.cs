/*
 * Binds PruefungBasis to the interface IAbbildung itself and adds no members.
 */
namespace GlobaleDefinitionen
{
    public class AmbmPruefung : PruefungBasis<IAbbildung>
    {
    }
}

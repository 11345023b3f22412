/*
 * Binds PruefungBasis to Anla and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AnlaPruefung : PruefungBasis<Anla>
    {
    }
}

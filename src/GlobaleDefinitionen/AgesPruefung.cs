/*
 * Binds PruefungBasis to Ages and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AgesPruefung : PruefungBasis<Ages>
    {
    }
}

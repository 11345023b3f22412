/*
 * Binds PruefungBasis to Amko and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AmkoPruefung : PruefungBasis<Amko>
    {
    }
}

/*
 * Binds PruefungBasis to Agru and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AgruPruefung : PruefungBasis<Agru>
    {
    }
}

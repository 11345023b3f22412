/*
 * Binds PruefungBasis to Lief and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class LiefPruefung : PruefungBasis<Lief>
    {
    }
}

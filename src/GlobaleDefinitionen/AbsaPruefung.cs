/*
 * Binds PruefungBasis to Absa and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AbsaPruefung : PruefungBasis<Absa>
    {
    }
}

/*
 * Binds PruefungBasis to Anar and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AnarPruefung : PruefungBasis<Anar>
    {
    }
}

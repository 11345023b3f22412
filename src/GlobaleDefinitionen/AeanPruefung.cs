/*
 * Binds PruefungBasis to the type Aean and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AeanPruefung : PruefungBasis<Aean>
    {
    }
}

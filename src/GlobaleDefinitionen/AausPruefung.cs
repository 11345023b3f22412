/*
 * Binds PruefungBasis to the type Aaus without adding any members.
 */
namespace GlobaleDefinitionen
{
    public class AausPruefung : PruefungBasis<Aaus>
    {
    }
}

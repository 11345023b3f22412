/*
 * Binds PruefungBasis to Akvk and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AkvkPruefung : PruefungBasis<Akvk>
    {
    }
}

/*
 * Binds PruefungBasis to Kund and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class KundPruefung : PruefungBasis<Kund>
    {
    }
}

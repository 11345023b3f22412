/*
 * Binds PruefungBasis to Mkto and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class MktoPruefung : PruefungBasis<Mkto>
    {
    }
}

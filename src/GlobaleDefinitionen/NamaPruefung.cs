/*
 * Binds PruefungBasis to Nama and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class NamaPruefung : PruefungBasis<Nama>
    {
    }
}

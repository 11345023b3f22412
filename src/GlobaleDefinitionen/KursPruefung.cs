/*
 * Binds PruefungBasis to Kurs and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class KursPruefung : PruefungBasis<Kurs>
    {
    }
}

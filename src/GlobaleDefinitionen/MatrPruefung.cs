/*
 * Binds PruefungBasis to Matr and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class MatrPruefung : PruefungBasis<Matr>
    {
    }
}

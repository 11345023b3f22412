/*
 * Adds nothing, so Fkat rows get only the checks of PruefungBasis<Fkat>.
 */
namespace GlobaleDefinitionen
{
    public class FkatPruefung : PruefungBasis<Fkat>
    {
    }
}

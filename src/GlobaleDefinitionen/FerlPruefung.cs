/*
 * Declares nothing itself, so Ferl rows are checked only by PruefungBasis<Ferl>.
 */
namespace GlobaleDefinitionen
{
    public class FerlPruefung : PruefungBasis<Ferl>
    {
    }
}

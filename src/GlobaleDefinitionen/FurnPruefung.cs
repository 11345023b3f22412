/*
 * No own members, so checks of Furn rows come from PruefungBasis<Furn>.
 */
namespace GlobaleDefinitionen
{
    public class FurnPruefung : PruefungBasis<Furn>
    {
    }
}

/*
 * No members of its own, so Fili rows are checked by PruefungBasis<Fili> alone.
 */
namespace GlobaleDefinitionen
{
    public class FiliPruefung : PruefungBasis<Fili>
    {
    }
}

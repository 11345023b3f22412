/*
 * Has no members, so checking of Ferg rows comes from PruefungBasis<Ferg>.
 */
namespace GlobaleDefinitionen
{
    public class FergPruefung : PruefungBasis<Ferg>
    {
    }
}

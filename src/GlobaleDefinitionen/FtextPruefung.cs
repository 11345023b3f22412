/*
 * Has no members, so all checks of Ftext come from PruefungBasis<Ftext>.
 */
namespace GlobaleDefinitionen
{
    public class FtextPruefung : PruefungBasis<Ftext>
    {
    }
}

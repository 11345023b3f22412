/*
 * Specializes the generic base PruefungBasis for Bank and declares no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class BankPruefung : PruefungBasis<Bank>
    {
    }
}

/*
 * Empty subclass: every check for Kdap comes from PruefungBasis<Kdap>.
 */
namespace GlobaleDefinitionen
{
    public class KdapPruefung : PruefungBasis<Kdap>
    {
    }
}

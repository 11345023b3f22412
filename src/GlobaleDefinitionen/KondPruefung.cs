/*
 * Empty subclass: every check for Kond comes from PruefungBasis<Kond>.
 */
namespace GlobaleDefinitionen
{
    public class KondPruefung : PruefungBasis<Kond>
    {
    }
}

/*
 * Empty subclass: every check for Kdat comes from PruefungBasis<Kdat>.
 */
namespace GlobaleDefinitionen
{
    public class KdatPruefung : PruefungBasis<Kdat>
    {
    }
}

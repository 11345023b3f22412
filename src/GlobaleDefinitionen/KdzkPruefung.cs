/*
 * Empty subclass: every check for Kdzk comes from PruefungBasis<Kdzk>.
 */
namespace GlobaleDefinitionen
{
    public class KdzkPruefung : PruefungBasis<Kdzk>
    {
    }
}

/*
 * Empty subclass: every check for Hoch comes from PruefungBasis<Hoch>.
 */
namespace GlobaleDefinitionen
{
    public class HochPruefung : PruefungBasis<Hoch>
    {
    }
}

/*
 * Empty subclass, so all checks of Fhpt rows come from PruefungBasis<Fhpt>.
 */
namespace GlobaleDefinitionen
{
    public class FhptPruefung : PruefungBasis<Fhpt>
    {
    }
}

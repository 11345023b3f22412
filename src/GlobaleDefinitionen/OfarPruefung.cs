/*
 * Adds nothing to PruefungBasis, so Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class OfarPruefung : PruefungBasis<Ofar>
    {
    }
}

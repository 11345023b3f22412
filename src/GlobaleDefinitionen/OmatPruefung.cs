/*
 * No override here, so Pruefe yields a new FehlerObjekt for any Omat.
 */
namespace GlobaleDefinitionen
{
    public class OmatPruefung : PruefungBasis<Omat>
    {
    }
}

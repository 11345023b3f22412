/*
 * Inherits Pruefe unchanged, which hands back a new FehlerObjekt for any Okat.
 */
namespace GlobaleDefinitionen
{
    public class OkatPruefung : PruefungBasis<Okat>
    {
    }
}

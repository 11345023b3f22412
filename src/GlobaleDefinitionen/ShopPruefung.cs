namespace GlobaleDefinitionen
{
    /// <summary>
    /// No override here; Pruefe returns a new FehlerObjekt for any Shop.
    /// </summary>
    public class ShopPruefung : PruefungBasis<Shop>
    {
    }
}

/*
 * Mapper for Shfv that adds a delete by shop key, reporting the outcome through a FehlerObjekt.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IShfvMapper : IDatenMapper<Shfv>
    {
        FehlerObjekt LoescheShopfilialenFuer(ServerParameter serverParameter, int keyShop);
    }
}

/*
 * Mapper for Shop with a filtered fetch and a new-key call. Unlike the new-key calls in the
 * neighbouring mappers, this one returns a short.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IShopMapper : IDatenMapper<Shop>
    {
        ObservableCollection<Shop> HoleShopdaten(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

        short HoleNeuesKennzeichen(ServerParameter serverParameter);
    }
}

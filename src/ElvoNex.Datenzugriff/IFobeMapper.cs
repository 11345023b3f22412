/*
 * Mapper for Fobe objects; besides the generic operations it adds HoleDistinct, which takes filter
 * criteria.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFobeMapper : IDatenMapper<Fobe>
    {
        ObservableCollection<Fobe> HoleDistinct(ServerParameter parameter, IList<Filterkriterium> filterkriterien);
    }
}

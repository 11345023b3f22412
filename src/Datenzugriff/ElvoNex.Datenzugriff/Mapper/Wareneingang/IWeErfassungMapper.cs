/*
 * Goods-receipt entry mapper for WeErfassung that adds a fetch of all rows matching the filter
 * criteria for one branch key.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen.Wareneingang;

namespace ElvoNex.Datenzugriff.Mapper.Wareneingang
{
    public interface IWeErfassungMapper : IDatenMapper<WeErfassung>
    {
        ObservableCollection<WeErfassung> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, int keyFili);
    }
}

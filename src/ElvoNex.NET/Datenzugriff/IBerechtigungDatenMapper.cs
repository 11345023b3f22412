/*
 * Generic mapper contract for any IAbbildung type T that adds HoleDistinct, a filtered query
 * returning an observable collection of T.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElvoNex.Datenzugriff
{
    public interface IBerechtigungDatenMapper<T> : IDatenMapper<T> where T : IAbbildung
    {
        ObservableCollection<T> HoleDistinct(ServerParameter parameter, IList<Filterkriterium> filterkriterien);
    }
}

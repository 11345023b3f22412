/*
 * Mapper for Task that adds a filtered, sorted fetch and a call that records the last run for one
 * int task number.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ITaskMapper : IDatenMapper<Task>
    {
        ObservableCollection<Task> HoleAlleFuerFilterSortiert(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
        void SetzeLetzteausfuehrung(ServerParameter serverParameter, int taskVorgang);
    }
}

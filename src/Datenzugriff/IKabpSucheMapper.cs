/*
 * Extends IDatenMapper for KabpSuche with one collection query driven by a suchText string.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKabpSucheMapper : IDatenMapper<KabpSuche>
    {
        ObservableCollection<KabpSuche> HoleAlleFuerSuchText(ServerParameter parameter, string suchText);
    }
}

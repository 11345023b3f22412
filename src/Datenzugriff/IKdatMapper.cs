/*
 * Two Kdat collection reads with the same return type: one takes only server parameters, the other
 * is narrowed by an int keyKund.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKdatMapper : IDatenMapper<Kdat>
    {
        ObservableCollection<Kdat> HoleAlleVerwendeten(ServerParameter serverParameter);
        ObservableCollection<Kdat> HoleAlleVerwendetenFuerKunde(ServerParameter serverParameter, int keyKund);
    }
}

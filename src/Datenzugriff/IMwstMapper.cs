/*
 * Extends IDatenMapper for Mwst with single reads by a short mwkzTyp or by a land string plus a
 * short keyMwkz, and collection reads by land or by server parameters alone.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IMwstMapper : IDatenMapper<Mwst>
    {
        Mwst HoleFuerMandantUndMwkzTyp(ServerParameter parameter, short mwkzTyp);
        Mwst HoleFuerLandUndKey(ServerParameter parameter, string land, short keyMwkz);
        ObservableCollection<Mwst> HoleFuerLand(ServerParameter parameter, string land);
        ObservableCollection<Mwst> HoleFuerMandant(ServerParameter serverParameter);
    }
}

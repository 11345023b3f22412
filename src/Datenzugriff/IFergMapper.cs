/*
 * Extends IDatenMapper for Ferg with two reads and a bulk delete. HoleFilterErgebnisDefinition
 * takes a List of listenTyp strings. HolleAlleFuer takes one listenTyp and a keyFerg. The delete
 * returns a FehlerObjekt.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFergMapper : IDatenMapper<Ferg>
    {
        ObservableCollection<Ferg> HoleFilterErgebnisDefinition(ServerParameter parameter, List<string> listenTyp);
        FehlerObjekt LoescheFilterErgebnisDefinition(ServerParameter serverParameter, IEnumerable<Ferg> elemente);
        ObservableCollection<Ferg> HolleAlleFuer(ServerParameter parameter, string listenTyp, int keyFerg);
    }
}

/*
 * Extends IDatenMapper for GutscheinHistorie with one call that takes a filter list and a target
 * file name and returns a FehlerObjekt.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IGutscheinHistorieMapper : IDatenMapper<GutscheinHistorie>
    {
        FehlerObjekt ErmittelUndSchreibeDaten(ServerParameter serverParameter, IList<Filterkriterium> filter, string datei);
    }
}

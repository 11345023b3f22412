/*
 * Supplier selection. One interface searches with a StLiefSuche; the other turns a StLiefSuche
 * into a list of filter criteria.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IStLiefAuswahlMapper : IDatenMapper<StLiefAuswahl>
    {
        IList<StLiefAuswahl> SucheLieferantenFuer(ServerParameter parameter, StLiefSuche stLiefSuche);
    }

    public interface IStLiefFilterErsteller
    {
        List<Filterkriterium> ErzeugeFilterFuer(ServerParameter parameter, StLiefSuche stLiefSuche);
    }
}

/*
 * Extends the Adre mapper with a lookup that returns the first Ansart for an address key as a
 * short. It also adds two queries returning observable collections, one of them filtered by
 * criteria.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IAdreMapper : IDatenMapper<Adre>
    {
        #region Methoden

        short ErmittleErsteAnsartFuer(ServerParameter serverParameter, int keyAdre);

        ObservableCollection<Adre> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        ObservableCollection<Adre> HoleAlleOrte(ServerParameter serverParameter);

        #endregion Methoden
    }
}

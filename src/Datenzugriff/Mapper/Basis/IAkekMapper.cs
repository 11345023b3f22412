/*
 * Extends the Akek mapper with condition queries for suppliers, goods receipt and assignments, a
 * discount calculation lookup, and lookups of the lfd and version numbers.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;

namespace ElvoNex.Datenzugriff
{
    public interface IAkekMapper : IDatenMapper<Akek>
    {
        #region Methoden

        ObservableCollection<Akek> HoleLieferantenKonditionen(ServerParameter parameter, IList<Filterkriterium> filterkriterien);
        
        int HoleLfdFuerLieferant(ServerParameter parameter, int keyLief);

        ErweiterteRabattParameter HoleRabattkalkulationFuer(ServerParameter parameter, KonditionFilterParameter filterParameter);

        /// <summary>
        /// Only this query takes a concrete List and returns a List instead of an observable
        /// collection.
        /// </summary>
        List<Akek> HoleFuerZuordnungen(ServerParameter serverParameter, List<Filterkriterium> filter);

        ObservableCollection<Akek> HoleKonditionenFuerWe(ServerParameter parameter, KonditionFilterParameter filterParameter);

        int HoleAktuelleAkekVersion(ServerParameter parameter, int keyAkek);

        ObservableCollection<Akek> HoleEkKonditionenFuerLieferantenMitLiefKurzName(ServerParameter serverParameter, IList<Filterkriterium> filters);

        #endregion Methoden

    }
}

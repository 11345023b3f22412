/*
 * Loads article list rows for a filter, with the result columns given as Ferg records and the
 * layout given by ArtikellistenDefinitionen.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;

namespace ElvoNex.Datenzugriff
{
    public interface IArtikellistenZeileMapper : IDatenMapper<ArtikellistenZeile>
    {
        #region Methoden

        ObservableCollection<ArtikellistenZeile> HoleArtikellistenZeilenFuer(
            ServerParameter parameter,
            IList<Filterkriterium> filter,
            IList<Ferg> ergebnisSpalten,
            ArtikellistenDefinitionen listenDefinitionen);

        #endregion Methoden
    }
}

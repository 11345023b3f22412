/*
 * Search mapper for RvwArtikelSuche rows. Each search takes the server parameters, its own
 * criterion and a maximum hit count, and returns an observable collection.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRvwArtikelSucheMapper : IDatenMapper<RvwArtikelSuche>
    {
        ObservableCollection<RvwArtikelSuche> HoleSuchergebnisViaArtikelnummer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        /// <summary>
        /// Takes the list as a plain string instead of filter criteria.
        /// </summary>
        ObservableCollection<RvwArtikelSuche> HoleSuchergebnisFuerListe(ServerParameter parameter, string liste, int maximaleAnzahlTreffer);

        ObservableCollection<RvwArtikelSuche> HoleSuchergebnisFuerFilter(ServerParameter serverParameter, Filterkriterium filter, int maximaleAnzahlTreffer);

        ObservableCollection<RvwArtikelSuche> HoleSuchergebnisViaBestellnummer(ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer);

        /// <summary>
        /// Works like the order-number search but also passes the keyLief string.
        /// </summary>
        ObservableCollection<RvwArtikelSuche> HoleSuchergebnisViaBestellnummerUndLieferant(ServerParameter serverParameter, string suchText, string keyLief, int maximaleAnzahlTreffer);
    }
}

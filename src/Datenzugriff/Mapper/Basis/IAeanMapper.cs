/*
 * Extends the Aean mapper with lookups by EAN string or by the keyAgru/keyAaus pair and an
 * existence check. It also adds a query for EDI articles without pictures and a removal call for a
 * given list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;

namespace ElvoNex.Datenzugriff
{
    public interface IAeanMapper : IDatenMapper<Aean>
    {
        #region Methoden

        IList<Aean> HoleAlleFuer(ServerParameter parameter, string ean);

        ObservableCollection<Aean> HoleLieferantenBarcodesFuer(ServerParameter parameter, int keyAgru, byte keyAaus);

        ObservableCollection<Aean> HoleBarcodesFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus);

        /// <summary>
        /// Returns only the EAN strings, unlike the two collection methods above.
        /// </summary>
        IList<string> HoleEanListeFuer(ServerParameter parameter, int keyAgru, byte keyAaus);

        bool GibtEsBarcodesFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus);

        IList<Aean> HoleEdiArtikelOhneBilder(ServerParameter serverParameter);
        FehlerObjekt EntferneEanBeiGeloeschtenArtikeln(ServerParameter serverParameter, IList<Aean> liste);

        #endregion Methoden
    }
}

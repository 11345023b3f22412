/*
 * Loads AeanAnzeige barcodes for one keyAgru/keyAaus pair and checks a list of Aean records for
 * duplicates, answering with a bool.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;

namespace ElvoNex.Datenzugriff
{
    public interface IAeanAnzeigeMapper : IDatenMapper<AeanAnzeige>
    {
        #region Methoden

        ObservableCollection<AeanAnzeige> HoleBarcodesFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus);
        bool PruefeAufDoppelteEans(ServerParameter serverParameter, IList<Aean> aeanListe);

        #endregion Methoden
    }
}

/*
 * Extends the Aaus mapper with calls addressed by the key pair keyAgru and keyAaus, each returning
 * a FehlerObjekt: clearing or updating a Lagerplatz, setting NOS active flags and updating picture
 * names.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;


namespace ElvoNex.Datenzugriff
{
    public interface IAausMapper : IDatenMapper<Aaus>
    {
        #region Methoden

        FehlerObjekt LoescheLagerplatzFuerAlleArtikel(ServerParameter serverParameter, string lagerplatz);
        FehlerObjekt LoescheLagerplatzFuerArtikel(ServerParameter serverParameter, int keyAgru, byte keyAaus);
        FehlerObjekt AktualisiereLagerplatz(ServerParameter serverParameter, int keyAgru, byte keyAaus, string lagerplatz);
        FehlerObjekt SetzeNosAktivFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus);
        FehlerObjekt SetzeNosAktivStatusFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus, bool status);
        FehlerObjekt AktualisiereBildnamen(ServerParameter serverParameter, int keyAgru, byte keyAaus, string bildname);
        /// <summary>
        /// This overload updates a list of Aaus records instead of one keyed record;
        /// AktualisiereBilderFuer takes int Identnummern instead.
        /// </summary>
        FehlerObjekt AktualisiereBildnamen(ServerParameter serverParameter, IList<Aaus> ausfuehrungen);
        FehlerObjekt AktualisiereBilderFuer(ServerParameter serverParameter, List<int> identnummern);

        #endregion Methoden
    }
}

/*
 * Extends the Agru mapper with article number checks and generation, deletion, activation and
 * edit-date calls by keyAgru, and lists of used numbers.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;

namespace ElvoNex.Datenzugriff
{
    public interface IAgruMapper : IDatenMapper<Agru>
    {
        #region Methoden

        bool IstDieArtikelnummerEindeutig(ServerParameter serverParameter, string artikelnummer);

        string ErmittleNaechsteFreieArtikelnummer(ServerParameter serverParameter, string artikelnummer, int startindex, int laenge);

        string HoleLetzteArtikelnummer(ServerParameter serverParameter);

        /// <summary>
        /// SetzeLoeschkennzeichenFuer and AktualisiereEditdat return nothing, while AktiviereFuer
        /// reports through a FehlerObjekt.
        /// </summary>
        void SetzeLoeschkennzeichenFuer(ServerParameter parameter, int keyAgru);

        Agru ErmittleNaechstenArtikelFuer(ServerParameter parameter, int keyAgru);

        void AktualisiereEditdat(ServerParameter parameter, int keyAgru);

        FehlerObjekt AktiviereFuer(ServerParameter serverParameter, int keyAgru);
        /// <summary>
        /// anzahlStellen is the only input besides the server parameter, and the result is a plain
        /// list of strings.
        /// </summary>
        List<string> ErmittleVerwendeteWarengruppen(ServerParameter serverParameter, int anzahlStellen);
        List<string> ErmittleVerwendeteArtikelnummern(ServerParameter serverParameter);

        #endregion Methoden
    }
}

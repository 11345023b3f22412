/*
 * Result objects returned by booking operations. Four of the five types hold only a FehlerObjekt
 * in Buchungsfehler. The Filialverschiebung return-stock result instead extends Buchungsergebnis
 * and adds a list of integer keys for return positions.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    #region Dispo/EK-Konditionen

    public class BuchungsergebnisDispoEkKonditionen : IBuchungsergebnisDispoEkKonditionen
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }

    #endregion

    #region Dubletten/Kunden Umbuchen

    public class BuchungsergebnisKundenUmbuchen : IBuchungsergebnis
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }

    #endregion

    #region Filialverschiebung

    /// <summary>
    /// Unlike the other results here, this one inherits its members from Buchungsergebnis and adds
    /// only the return-position keys.
    /// </summary>
    public class BuchungsergebnisLagerRetourenFilialverschiebung : Buchungsergebnis
    {
        public IList<int> SchluesselRetourenpositionen { get; set; }
    }

    #endregion

    #region Einheitlicher Liefertermin

    public class BuchungsergebnisEinheitlicherLiefertermin : IBuchungsergebnisEinheitlicherLiefertermin
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }

    #endregion

}

namespace ElvoNex.Datenzugriff.Buchungen {
    #region Buchung Mengenkorrektur für Lagerretoure

    public class BuchungsergebnisMengenKorrekturFuerLagerRetoure : IBuchungsergebnisMengenKorrekturFuerLagerRetoure
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }

    #endregion
}

using System;

namespace ElvoNex.Datenzugriff
{

    /// <summary>
    /// The article keys, branch key and prices are non-nullable and read as 0 when unset; only
    /// BuchDatum may be null. Kasse is a short here but a byte in
    /// IBuchungsparameterAuswahlRuecknahme and IBuchungsparameterVerkaufFurnituren, so a value
    /// copied there must lie between 0 and 255. KeyAaus and KeyPosRef are bytes.
    /// </summary>
    public interface IBuchungsparameterRuecknahme : IBuchungsparameter
    {
        /// <summary>
        /// Key der Ausprägung.
        /// </summary>
        int KeyAgru { get; set; }
        /// <summary>
        /// Key der Ausprägungsart.
        /// </summary>
        byte KeyAaus { get; set; }
        /// <summary>
        /// Key der Filiale.
        /// </summary>
        int KeyFili { get; set; }
        /// <summary>
        /// Die laufende Nummer des Verkaufs-Teiles innerhalb Artikels vom Artikel.
        /// </summary>
        byte KeyPosRef { get; set; }
        /// <summary>
        /// Kennzeichen, das zur Rücknahmebuchung noch eine Wareneingangsbuchung erzeugt wurde:.
        /// 0 keine Wareneingatsbuchung.
        /// 1 WE nur für den Wert.
        /// 2 WE mit Menge.
        /// </summary>
        byte Artkz { get; set; }
        /// <summary>
        /// Menge des erzeugten Datensatzes.
        /// </summary>
        int Menge { get; set; }
        /// <summary>
        /// Der Verkaufspreis des Artikels gemäß seiner letzten Auszeichnung zum Rücknahmezeitpunkt.
        /// </summary>
        decimal VkAkt { get; set; }
        /// <summary>
        /// Der zu bewertende Ist-Verkaufspreis des Artikels. Dieser darf nicht größer sein als der Verkaufspreis.
        /// </summary>
        decimal VkIst { get; set; }
        /// <summary>
        /// Optional zum Buchungssatz.
        /// </summary>
        string Wetter { get; set; }
        /// <summary>
        /// Soll kein Datum übergene werden, wird das Datum des Rücknahmesatzes als Datum des Rücknahmedatums genutzt.
        /// </summary>
        DateTime? BuchDatum { get; set; }
        /// <summary>
        /// Key der Person, die die buchung gemacht hat.
        /// </summary>
        int KeyPers { get; set; }
        /// <summary>
        /// Soll keinem Kunden eine bestimmte Buchung zugeordnet werden können, muss dieser Wert auf -1 gesetzt werden.
        /// </summary>
        int KeyKund { get; set; }
        /// <summary>
        /// Währung der Bestelldaten (=Valuta).
        /// </summary>
        string Waehrung { get; set; }
        /// <summary>
        /// BonAnschauen nach der Nummer.
        /// </summary>
        int BonNr { get; set; }
        /// <summary>
        /// Anwesend/ abwesend Kennzeichen.
        /// </summary>
        string Referenz { get; set; }
        /// <summary>
        /// RedGru and ReklGru are free strings, as in IBuchungsparameterVerkauf and as kabp_redgru
        /// and kabp_reklgru are for cash receipt positions.
        /// </summary>
        string RedGru { get; set; }
        string ReklGru { get; set; }
        /// <summary>
        /// Kennzeichen für die die Rücknahme der Wareneingangsbuchung von der Kasse 99 (keine Kasse) als die nächsthöheren Kassennummer gebucht.
        /// 1- 98 kann in der Masken für die KasseErfassen angegeben werden.
        /// 99 Null Kasse.
        /// </summary>
        short Kasse { get; set; }
        /// <summary>
        /// KasseErfassen im Geschäft und KarteiErfassen im Warenhaus.
        /// </summary>
        int KeyKast { get; set; }
        /// <summary>
        /// Wird bei KasseErfassen für Kassa benötigt (Backoffice beginnt mit 0).
        /// </summary>
        int BonPos { get; set; }
        /// <summary>
        /// Prämienwert für die Speicherung der Prämienberechnung für die Abrechnung der Aktionen beim Lieferanten.
        /// </summary>
        decimal AgruPrwert { get; set; }
        /// <summary>
        /// Zugeordnete Prämienarten für die Speicherung der Prämienberechnung für die Abrechnung der Aktionen beim Lieferanten.
        /// </summary>
        string AgruPrae { get; set; }
        /// <summary>
        /// Berechnung für die Abrechnung der Aktionen beim Lieferanten.
        /// 0 = Rest Berechnung ok
        /// 1 = Rest Berechnung noch nicht durchgeführt
        /// 2 = Rest Berechnung erfolgt, aber nicht ok
        /// </summary>
        short AgruPrStatus { get; set; }
    }
}

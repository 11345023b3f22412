using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Carries the receipt coordinates of this booking (KeyFili, Kasse, KeyKast, BonNr, BonPos)
    /// and, prefixed with Awal, the coordinates of the earlier receipt. Both sets share the same
    /// types.
    /// </summary>
    public interface IBuchungsparameterAuswahlRuecknahme : IBuchungsparameter
    {
        /// <summary>
        /// Filialkey.
        /// </summary>
        int KeyFili { get; set; }
        /// <summary>
        /// Kasse.
        /// </summary>
        byte Kasse { get; set; }
        /// <summary>
        /// Key der Kassa.
        /// </summary>
        int KeyKast { get; set; }
        /// <summary>
        /// Bonnr.
        /// </summary>
        int BonNr { get; set; }
        /// <summary>
        /// Bonposition.
        /// </summary>
        int BonPos { get; set; }
        /// <summary>
        /// Alter Filialkey.
        /// </summary>
        int AwalKeyFili { get; set; }
        /// <summary>
        /// Alte Kasse.
        /// </summary>
        byte AwalKasse { get; set; }
        /// <summary>
        /// Alter Key der Kassa.
        /// </summary>
        int AwalKeyKast { get; set; }
        /// <summary>
        /// Alte Bonnr.
        /// </summary>
        int AwalBonNr { get; set; }
        /// <summary>
        /// Alte Bonposition.
        /// </summary>
        int AwalBonPos { get; set; }
        /// <summary>
        /// These are the article keys of the returned position. KeyAaus, PosRef and ArtKz are
        /// bytes, so each runs from 0 to 255.
        /// </summary>
        int KeyAgru { get; set; }
        byte KeyAaus { get; set; }
        byte PosRef { get; set; }
        byte ArtKz { get; set; }
        /// <summary>
        /// Menge is a plain int with no nullable form, so an unset quantity reads as 0.
        /// </summary>
        int Menge { get; set; }
        /// <summary>
        /// Verkaufspreis mit Auszeichnungswährung.
        /// </summary>
        decimal VkAkt { get; set; }
        /// <summary>
        /// Verkaufspreis mit Hauswährung.
        /// </summary>
        decimal VkIst { get; set; }
        /// <summary>
        /// Kennzeichen für die Wetterlage des Tages.
        /// </summary>
        string Wetter { get; set; }
        /// <summary>
        /// Datum der Rücknahmebuchung (default SQL-Server-Datum.
        /// </summary>
        DateTime VkDatum { get; set; }
        /// <summary>
        /// Key der Person, die die Buchung gemacht hat.
        /// </summary>
        int KeyPers { get; set; }
        /// <summary>
        /// KundenKey.
        /// </summary>
        int KeyKund { get; set; }
        /// <summary>
        /// Datum der Korrekturbuchung.
        /// </summary>
        DateTime EditDat { get; set; }
        /// <summary>
        /// Währung.
        /// </summary>
        string Waehrung { get; set; }
        /// <summary>
        /// Kennzeichen für die Stornierung der Auswahlbestellung mit der Referenz "Auswahlbestellung".
        /// </summary>
        bool IstStorniert { get; set; }
        /// <summary>
        /// Key des aktiven SWR-Details.
        /// </summary>
        int KeyBlgk { get; set; }
        /// <summary>
        /// Die Belegnummer oder Scannummer .
        /// </summary>
        string BelegNummer { get; set; }
        /// <summary>
        /// Unlike KeyKund, Referenz has no documented sentinel value in this interface.
        /// </summary>
        string Referenz { get; set; }
    }
}

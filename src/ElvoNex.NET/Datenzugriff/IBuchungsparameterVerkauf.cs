using System;

namespace ElvoNex.Datenzugriff
{

    /// <summary>
    /// Artkz is a byte, which fits every listed code including 100. KeyAaus and PosRef are bytes
    /// too, and Kasse is a short. Only BuchDatum is nullable. Kurs is non-nullable, so an unset
    /// Kurs reads as 0, not as a neutral factor of 1.
    /// </summary>
    public interface IBuchungsparameterVerkauf : IBuchungsparameter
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
        /// Kennzeichen, das zur VK-Buchung noch eine Entnahme-, WE-Buchung oder Kassenbuch-Eintrag erzeugt wird:.
        /// 0 keine Entnahme-, WE-Buchung, KA-Eintrag.
        /// 1 nur für den Wert.
        /// 2 Entnahme (nur für Einkaufstätten).
        /// 3 mit Menge.
        /// 4 WE.
        /// 5 AIE.
        /// 6 WE/ RE.
        /// 7 Rücknahme.
        /// 100 Kassenbuch.
        /// </summary>
        byte Artkz { get; set; }
        /// <summary>
        /// Die laufende Nummer des Verkaufs-Teiles innerhalb Artikels vom Artikel.
        /// </summary>
        byte PosRef { get; set; }
        /// <summary>
        /// Menge.
        /// </summary>
        int Menge { get; set; }
        /// <summary>
        /// Der Verkaufspreis des Artikels gemäß seiner letzten Auszeichnung (es muss KEIN Wert > 0 sein).
        /// </summary>
        decimal VkAkt { get; set; }
        /// <summary>
        /// Der zu bewertende Ist-Verkaufspreis des Artikels. Dieser darf nicht größer sein als der Verkaufspreis.
        /// </summary>
        decimal VkIst { get; set; }
        /// <summary>
        /// Kennzeichen für die Wetterlage des Tages.
        /// </summary>
        string Wetter { get; set; }
        /// <summary>
        /// Datum.
        /// </summary>
        DateTime? BuchDatum { get; set; }
        /// <summary>
        /// Key der Personen, die die Buchung gemacht hat.
        /// </summary>
        int KeyPers { get; set; }
        /// <summary>
        /// Key des Kunden
        /// Soll keinem Kunden eine bestimmte Buchung zugeordnet werden können, muss dieser Wert auf -1 gesetzt werden.
        /// </summary>
        int KeyKund { get; set; }
        /// <summary>
        /// Kennzeichen für die Reduzierung vom Artikel.
        /// </summary>
        string RedGru { get; set; }
        /// <summary>
        /// Nur informatives Feld, ist die Präämie in Hauswährung.
        /// IST noch ADT Stiefeltrick:
        /// Praemie wird in Mandantenwährung übergeben, berechnung vom VKIst-Wert erfolgt über EK2/4.
        /// Aktion wird vom Kassabildschirm nicht mit Gspck_Texte_Key_Aktion bestückt.
        /// </summary>
        string Praemie { get; set; }
        /// <summary>
        /// Aktion is a non-nullable int, so an unset value reads as 0.
        /// IBuchungsparameterDruckjobsEtiketten documents 0 as "no action" for its own Aktion
        /// field.
        /// </summary>
        int Aktion { get; set; }
        /// <summary>
        /// Aktuell nichts genutzt, da in die Bank eingezahlt wird. Kurszeichen des Kursarrays.
        /// </summary>
        string Waehrung { get; set; }
        /// <summary>
        /// Furniturmatrix ist noch nicht definiert.
        /// </summary>
        short Furnitur { get; set; }
        /// <summary>
        /// Bonnummer.
        /// </summary>
        int BonNr { get; set; }
        /// <summary>
        /// Umrechnungsfaktor von Auszeichnungswährung in Auszeichnungswährung.
        /// </summary>
        decimal Kurs { get; set; }
        /// <summary>
        /// Referenznummer, 0 = nicht aktiviert, 1.n = unqique Nummer basierend auf einer fortlaufend int Liste, welche pro crmaenderungspunkt für einen SQLServer global vergeben wird.
        /// </summary>
        string Referenz { get; set; }
        /// <summary>
        /// Reklamationsgrund.
        /// </summary>
        string ReklGru { get; set; }
        /// <summary>
        /// Wird die Airpad-Methode Buche_KassenBon_Ordnerzeile_Storno genutzt, muss hier das Kennzeichen digitaler Bon = 99 angegeben sein.
        /// </summary>
        short Kasse { get; set; }
        /// <summary>
        /// Kassakey.
        /// Wenn Kasse für Filiale vorhanden ist, muss KasseKey angegeben werden.
        /// </summary>
        int KeyKast { get; set; }
        /// <summary>
        /// BonPosition.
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
        /// 0 = ok
        /// 1 = Berechnung noch nicht durchgeführt
        /// 2 = Berechnung erfolgt, aber nicht ok
        /// </summary>
        short AgruPrStatus { get; set; }
    }
}

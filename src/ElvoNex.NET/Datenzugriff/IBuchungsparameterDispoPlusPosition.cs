namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// By the formulas stated below, EkLief 50 at Kurs 1.2 gives EkBrutto 60. At 20 percent MwSt,
    /// EkNetto is 60 / 1.2 = 50.
    /// </summary>
    public interface IBuchungsparameterDispoPlusPosition
    {
        /// <summary>
        /// KeyFili is set per position, and KeyFiliLieferung further down is a separate key.
        /// </summary>
        int KeyFili { get; set; }
        /// <summary>
        /// 1..50:Referenzwährung, laufende Nummer des Verkaufsteiles innerhalb Artikel.
        /// </summary>
        byte PosRef { get; set; }
        /// <summary>
        /// Menge in Artikeleinheiten.
        /// </summary>
        int Menge { get; set; }
        /// <summary>
        /// Einkaufpreis in Lieferantenwährung.
        /// </summary>
        decimal EkLief { get; set; }
        /// <summary>
        /// Kurs: Mandantenwährung / Lieferantenwährung inkl. Faktor.
        /// </summary>
        decimal Kurs { get; set; }
        /// <summary>
        /// Einkaufspreis in Mandantenwährung Brutto = EKp_Lief * Kurs.
        /// </summary>
        decimal EkBrutto { get; set; }
        /// <summary>
        /// Einkaufspreis mit Kosten.
        /// </summary>
        decimal EkKosten { get; set; }
        /// <summary>
        /// Einkaufspreis in Mandantenwährung Netto = EKBrutto/(1+MWSt/100).
        /// </summary>
        decimal EkNetto { get; set; }
        /// <summary>
        /// Verkaufspreis brutto in Mandantenwährung.
        /// </summary>
        decimal VkAktBrutto { get; set; }
        /// <summary>
        /// Soll-Verkaufspreis brutto in Mandantenwährung.
        /// </summary>
        decimal VkSollBrutto { get; set; }
        /// <summary>Nurnardef, Etikettentyp.</summary>
        string FsName { get; set; }
        /// <summary>
        /// Anzahl der zu druckenden Etiketten.
        /// </summary>
        int FsAnzahl { get; set; }
        /// <summary>
        /// Menge nBestellnummer oder Tör Hosen .
        /// </summary>
        int FsMenge { get; set; }
        /// <summary>
        /// Bezeichnung.
        /// </summary>
        string FsBez { get; set; }
        /// <summary>
        /// Barcode.
        /// </summary>
        string FsEan { get; set; }
        /// <summary>
        /// Der Graumarkt Kurzzeichen.
        /// </summary>
        string Referenz { get; set; }
        /// <summary>
        /// This is a second branch key, independent of KeyFili. Both are plain int and neither is
        /// nullable.
        /// </summary>
        int KeyFiliLieferung { get; set; }
        /// <summary>
        /// Key der Preisklasse.
        /// </summary>
        int? KeyPrak { get; set; }
        /// <summary>
        /// Key Aktion.
        /// </summary>
        int? KeyAkez { get; set; }
        /// <summary>
        /// Valuta.
        /// </summary>
        decimal Valuta { get; set; }
    }
}

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// KeyPosRef is a byte, so it runs from 0 to 255. BonNr is a string here, while other parameter
    /// sets use int, so a receipt number cannot be copied across without conversion. The prices are
    /// non-nullable and read as 0 when unset.
    /// </summary>
    public interface IBuchungsparameterAbgangFuerKundenretoure : IBuchungsparameter
    {
        /// <summary>
        /// Der Key der Ausprägung.
        /// </summary>
        int KeyAgru { get; set; }
        /// <summary>
        /// Der Key der Ausprägungsart
        /// </summary>
        byte KeyAaus { get; set; }
        /// <summary>
        /// Der Key der Filiale.
        /// </summary>
        int KeyFili { get; set; }
        /// <summary>
        /// Die laufende Nummer des Verkaufs-Teiles innerhalb Artikels vom Artikel.
        /// </summary>
        byte KeyPosRef { get; set; }
        /// <summary>
        /// Menge des erzeugten Datensatzes
        /// </summary>
        int Menge { get; set; }
        /// <summary>
        /// Der zu bewertende Ist-Verkaufspreis des Artikels. Dieser darf nicht größer sein als der Verkaufspreis.
        /// </summary>
        decimal VkIst { get; set; }
        /// <summary>
        /// Der Netto-Einkaufspreis in Mandantenwährung
        /// </summary>
        decimal EkNetto { get; set; }
        /// <summary>
        /// Der Brutto-Einkaufspreis in Mandantenwährung
        /// </summary>
        decimal EkBrutto { get; set; }
        /// <summary>
        /// Key der Personen, die die Buchung gemacht hat
        /// </summary>
        int KeyPers { get; set; }
        /// <summary>
        /// Kundennr.
        /// Soll keinem Kunden eine bestimmte Buchung zugeordnet werden können, muss dieser Wert auf -1 gesetzt werden.
        /// </summary>
        int KeyKund { get; set; }
        /// <summary>
        /// Die Bonnummer
        /// </summary>
        string BonNr { get; set; }
    }
}

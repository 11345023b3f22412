namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// ListeKeyAgru carries several article keys in one string, for example "101,102,205", while
    /// KeyPrak is a single nullable int.
    /// </summary>
    public interface IBuchungsparameterReduziereArtikelpreise : IBuchungsparameter
    {
        /// <summary>
        /// Kommaseparierte Aufzählung des Preisklassenkeys.
        /// </summary>
        int? KeyPrak { get; set; }
        /// <summary>
        /// Wert des Rabatts.
        /// </summary>
        decimal Rabatt { get; set; }
        /// <summary>
        /// Kommaseparierte Aufzählung von Artikelauswahl.
        /// </summary>
        string ListeKeyAgru { get; set; }
    }
}

namespace ElvoNex.Datenzugriff
{

    /// <summary>
    /// Dieses Interface beschreibt die Parameter für die Buchung von "3.7	Kunden-Umbuchung".
    /// </summary>
    public interface IBuchungsparameterKundenUmbuchen : IBuchungsparameter
    {
        /// <summary>Key des Kunden, der die überbuchten Bons verlieren soll.</summary>
        int KeyKundVon { get; set; }
        /// <summary> Key des Kunden, der die Bons zugebucht bekommen soll.</summary>
        int KeyKundAn { get; set; }
    }
}

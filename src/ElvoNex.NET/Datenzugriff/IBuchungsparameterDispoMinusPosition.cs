namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// This is one position of IBuchungsparameterDispoMinus. It holds no article or branch key of
    /// its own; those come from the header.
    /// </summary>
    public interface IBuchungsparameterDispoMinusPosition
    {
        /// <summary>
        /// Referenzwährungsposition, laufende Nummer des Verkaufsteiles innerhalb Artikels.
        /// </summary>
        byte PosRef { get; set; }
        /// <summary>
        /// Menge in Artikeleinheiten.
        /// </summary>
        int Menge { get; set; }
        /// <summary>
        /// Bestellnummer.
        /// </summary>
        int Bestellnummer { get; set; }
        /// <summary>
        /// Laufende Nummer.
        /// </summary>
        int LaufendeNummer { get; set; }
        /// <summary>
        /// Referenznummer zum Artikel.
        /// </summary>
        string Referenz { get; set; }
    }
}

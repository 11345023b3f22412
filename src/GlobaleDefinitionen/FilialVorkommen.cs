namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Vorkommen einer Filiale in einer Tabelle: Tabelle, Art und Menge bzw. Anzahl.
    /// </summary>
    public class FilialVorkommen : IAbbildung
    {
        public string Tabelle { get; set; }

        public string Typ { get; set; }

        public decimal Wert { get; set; }

        public ElementStatus Status { get; set; }
    }
}

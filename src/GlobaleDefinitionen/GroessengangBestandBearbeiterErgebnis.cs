namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Teile einer Größeneingabe mit Bestand: Größengang, Größe, Artikel, Ausführung,
    /// abgebende Filiale und Umsatzfiliale.
    /// </summary>
    public class GroessengangBestandBearbeiterErgebnis : GroessengangBearbeiterErgebnis
    {
        public int keyAgru { get; set; }

        public int keyAaus { get; set; }

        public int keyFiliAbg { get; set; }

        public int keyFiliUms { get; set; }
    }
}

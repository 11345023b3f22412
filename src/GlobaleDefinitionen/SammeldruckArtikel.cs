namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Artikel des Sammeldrucks mit Position, Filiale und den Mengen aus Auftrag und Wareneingang.
    /// </summary>
    public class SammeldruckArtikel : IAbbildung
    {
        public byte Mandant { get; set; }

        public int KeyAgru { get; set; }

        public byte KeyAaus { get; set; }

        public byte PosRef { get; set; }

        public int KeyFili { get; set; }

        public decimal BpagMenge { get; set; }

        public decimal BpagEingMenge { get; set; }

        public int WpagMenge { get; set; }

        public string Lieferschein { get; set; }

        public int BestNr { get; set; }

        public short LfdNr { get; set; }

        public int KeyWkop { get; set; }

        public int KeyWpag { get; set; }

        public ElementStatus Status { get; set; }
    }
}

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Artikel einer Transferbuchung zwischen zwei Filialen.
    /// </summary>
    public class TsfArtikel : IAbbildung
    {
        public int KeyAgru { get; set; }

        public byte KeyAaus { get; set; }

        public int KeyFiliVon { get; set; }

        public int KeyFiliAn { get; set; }

        public byte PosRef { get; set; }

        public ElementStatus Status { get; set; }
    }
}

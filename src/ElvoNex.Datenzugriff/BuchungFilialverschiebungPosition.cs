using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Eine Position einer Filialverschiebung: Artikel, Menge und die beiden Filialen.
    /// </summary>
    public class BuchungFilialverschiebungPosition
    {
        public int VonKeyFiliale { get; set; }
        public int AnKeyFiliale { get; set; }
        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public byte PosRef { get; set; }
        public int Menge { get; set; }
        public DateTime? Buchungsdatum { get; set; }
    }
}

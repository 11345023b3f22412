/*
 * Holds one position of a transfer receipt or its cancellation: the same seven fields as a
 * branch-transfer position, plus three optional values KeyPers, BkorNummer and BkorBeBwNr that may
 * be null.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Eine Position eines Transfereingangs bzw. seines Stornos.
    /// </summary>
    public class BuchungTransfereingangPosition
    {
        public int VonKeyFiliale { get; set; }
        public int AnKeyFiliale { get; set; }
        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public byte PosRef { get; set; }
        public int Menge { get; set; }
        public DateTime? Buchungsdatum { get; set; }
        public int? KeyPers { get; set; }
        public int? BkorNummer { get; set; }
        public int? BkorBeBwNr { get; set; }
    }
}

/*
 * Settable inputs for a Transferausgang booking: a PcName, a Lieferschein byte and the
 * NegativerBestandErlaubt flag.
 */
namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterTransferausgang : IBuchungsparameterTransferausgang
    {
        #region IBuchungsparameterTransferausgang Members

        public string PcName { get; set; }
        public byte Lieferschein { get; set; }
        public bool NegativerBestandErlaubt { get; set; }

        #endregion
    }
}

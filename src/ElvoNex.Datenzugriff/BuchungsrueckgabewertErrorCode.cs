namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Eine Rückgabezeile einer Buchungsprozedur mit Fehlercode (0 = kein Fehler) und Fehlertext.
    /// </summary>
    public class BuchungsrueckgabewertErrorCode : IBuchungsrueckgabewert
    {
        public byte ErrorCode { get; set; }

        public string ErrorText { get; set; }
    }
}

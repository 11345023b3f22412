namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Eine Zeile, die eine Buchungsprozedur zurückgibt.
    /// </summary>
    public interface IBuchungsrueckgabewert
    {
    }
}

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Eingabe einer Buchung, die über eine gespeicherte Prozedur ausgeführt wird.
    /// </summary>
    public interface IBuchungsparameter
    {
    }
}

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die gebuchte Buchung im Buchungsergebnis.
    /// </summary>
    public interface IBuchungVerkauf
    {
    }
}

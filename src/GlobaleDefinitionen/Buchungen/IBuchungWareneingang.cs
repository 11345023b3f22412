namespace GlobaleDefinitionen.Buchungen
{
    /// <summary>
    /// Die gebuchte Buchung im Buchungsergebnis.
    /// </summary>
    public interface IBuchungWareneingang
    {
    }
}

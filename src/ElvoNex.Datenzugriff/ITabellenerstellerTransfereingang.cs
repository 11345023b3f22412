namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Erstellt und füllt die Arbeitstabelle der Buchung und löscht sie wieder.
    /// </summary>
    public interface ITabellenerstellerTransfereingang : IWabeTabellenersteller<IBuchungsparameterTransfereingang>
    {
    }
}

namespace GlobaleDefinitionen.Abbildungen
{
    /// <summary>
    /// Die Auswahl, für die Einkaufskonditionen gesucht werden.
    /// </summary>
    public class KonditionFilterParameter
    {
    }
}

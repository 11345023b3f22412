namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle reql.
    /// </summary>
    public class Reql : IAbbildung
    {
        public byte reql_mandant { get; set; }

        public ElementStatus Status { get; set; }
    }
}

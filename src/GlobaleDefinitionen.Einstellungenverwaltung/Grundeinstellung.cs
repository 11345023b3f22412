namespace GlobaleDefinitionen.Einstellungenverwaltung
{
    /// <summary>
    /// Die Grundeinstellungen eines Mandanten.
    /// </summary>
    public class Grundeinstellung : IAbbildung
    {
        public ElementStatus Status { get; set; }
    }
}

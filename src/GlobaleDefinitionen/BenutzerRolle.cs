namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Benutzerrolle.
    /// </summary>
    public class BenutzerRolle : IAbbildung
    {
        public ElementStatus Status { get; set; }
    }
}

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Der Status eines Gutscheins in seiner Historie (guth_Status).
    /// </summary>
    public enum GutscheinStatusEnummerator
    {
        Verkauft,
        Eingelöst,
        AktiverVerkauf,
        GesperrtMitAuszahlung
    }
}

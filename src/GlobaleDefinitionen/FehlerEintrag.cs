namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Fehlermeldung eines <see cref="FehlerObjekt"/>s.
    /// </summary>
    public sealed record FehlerEintrag(string Fehlermeldung, string Zusatz, FehlerNummer Nummer);
}

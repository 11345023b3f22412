namespace GlobaleDefinitionen
{
    /// <summary>
    /// Der Status eines Gutscheins (guts_Status); der Name ist der Schlüssel seines Textes.
    /// </summary>
    public enum GutsStatusEnum
    {
        Erzeugt,
        Freigegeben,
        Teileingeloest,
        Abgelaufen
    }
}

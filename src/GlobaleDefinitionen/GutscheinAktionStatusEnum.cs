namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Aktion einer Buchung der Gutscheinhistorie (guth_aktion); der Name ist der Schlüssel ihres Textes.
    /// </summary>
    public enum GutscheinAktionStatusEnum
    {
        Unbekant,
        Verkauf,
        Verkaufsstorno,
        VerkaufsstornoErwirkt,
        Einloesung,
        EinlösungStorniert,
        AendereGutschein,
        Gesperrt,
        GesperrtMitAuszahlung,
        GesperrtAberAktiveVerkauft
    }
}

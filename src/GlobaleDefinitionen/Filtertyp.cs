namespace GlobaleDefinitionen
{
    /// <summary>
    /// Wie ein Filterkriterium mit dem vorigen verknüpft wird: Und/And/AndMitKlammer mit AND, Oder/ODER mit OR;
    /// die übrigen Typen verknüpfen wie die umgebende Filterliste.
    /// </summary>
    public enum Filtertyp
    {
        Und,
        And,
        AndMitKlammer,
        Oder,
        ODER,
        Selektion,
        String,
        StringKomplex,
        DIREKTVERGLEICH
    }
}

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Der Bearbeitungsstand eines Datenobjekts. Namen gleicher Bedeutung teilen sich einen Wert:
    /// 0 = neu (wird eingefügt), 1 = aus der Datenbank gelesen bzw. gespeichert, 2 = geändert.
    /// </summary>
    public enum ElementStatus
    {
        Neu = 0,
        Insert = Neu,
        Eingefuegt = Neu,
        Incomplete = Neu,
        einfuegen = Neu,

        Unveraendert = 1,
        Original = Unveraendert,
        Gespeichert = Unveraendert,
        Geladen = Unveraendert,
        Nichts = Unveraendert,
        Nicht_geändert = Unveraendert,
        Aktuell = Unveraendert,
        aktuell = Unveraendert,
        Vorhanden = Unveraendert,
        AlleFelderGeladen = Unveraendert,
        Unchanged = Unveraendert,
        OriginalGelesen = Unveraendert,
        keineAenderung = Unveraendert,
        KeineAenderung = Unveraendert,
        OK = Unveraendert,
        Ok = Unveraendert,
        AusDatenbankGelesen = Unveraendert,
        DatenAusDatenbankGeladen = Unveraendert,
        DatenVollstaendig = Unveraendert,
        SicherInDatenbank = Unveraendert,

        Geaendert = 2,
        Dirty = Geaendert
    }
}

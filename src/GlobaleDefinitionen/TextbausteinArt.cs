namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Kategorien der Textbausteine (Spalte tbst_kategorie enthält den Namen).
    /// </summary>
    public enum TextbausteinArt
    {
        REKLAMATIONSGRUND,
        REKLAMATIONART,
        REKLAMATIONSKUNDENWUENSCHE
    }
}

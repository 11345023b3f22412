namespace GlobaleDefinitionen
{
    /// <summary>
    /// Beschreibt eine Spalte einer Liste: Feld, Tabelle, Datentyp und Anzeige.
    /// </summary>
    public class ListenDefinition
    {
        public string Feldname { get; set; }

        public string Tabelle { get; set; }

        public string DatenTyp { get; set; }

        public string BindingName { get; set; }

        public string Anzeigetyp { get; set; }

        public string ResourceKey { get; set; }
    }
}

namespace ElvoNex.Backend
{
    /// <summary>
    /// Ein Vorschlag der FEDAS-Autovervollständigung: Untergruppe mit Hauptgruppe, Produktbereich und Kategorie
    /// und ihren Bezeichnungen.
    /// </summary>
    public class FedasAutoCompleteTextBox
    {
        public string Funt { get; set; }

        public string Fhpt { get; set; }

        public string Ferl { get; set; }

        public string Fkat { get; set; }

        public string FhptBez { get; set; }

        public string FerlBez { get; set; }

        public string FkatBez { get; set; }

        public string FuntBez { get; set; }
    }
}

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle makro: die Einstellungen eines Formulars als JSON, je Bezeichnung und Benutzer.
    /// </summary>
    public class Makro : IAbbildung
    {
        public string makro_bezeichnung { get; set; }

        public string makro_formular { get; set; }

        public string makro_controls { get; set; }

        public string makro_formularcaption { get; set; }

        public short makro_editor { get; set; }

        public ElementStatus Status { get; set; }
    }
}

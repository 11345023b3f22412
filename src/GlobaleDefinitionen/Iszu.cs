namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle iszu: Zugangsdaten einer Schnittstelle; Benutzer und Passwort verschlüsselt gespeichert.
    /// </summary>
    public class Iszu : IAbbildung
    {
        public int iszu_id { get; set; }

        public string iszu_benutzer { get; set; }

        public string iszu_passwort { get; set; }

        public string iszu_url1 { get; set; }

        public string iszu_url2 { get; set; }

        public string iszu_url3 { get; set; }

        public ElementStatus Status { get; set; }
    }
}

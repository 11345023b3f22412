using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Bestand und Umsatz je Kennzeichen für die Kacheln der Startseite.
    /// </summary>
    public class HomeUmsatzAbbildung
    {
        public IComparable Kennzeichen1 { get; set; }

        public string Bezeichnung1 { get; set; }

        public Auswertungsdaten Bestand { get; set; }

        public Auswertungsdaten Umsatz { get; set; }
    }
}

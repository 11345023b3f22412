/*
 * AuswertungsOptionen stores evaluation settings as plain properties behind IAuswertungsOptionen.
 * Nothing checks them: BerechnungsArtDerKennzahlen accepts any int, and Zeitraum stays null until
 * it is assigned.
 */
namespace GlobaleDefinitionen
{
    public class AuswertungsOptionen : IAuswertungsOptionen
    {
        public bool HatVergleichsZeitraum1 { get; set; }

        public bool HatVergleichsZeitraum2 { get; set; }

        public bool Monatsfrequenz { get; set; }

        public bool WirdDerVkNettoBenutzt { get; set; }

        public bool WirdDerEkNettoBenutzt { get; set; }

        public bool WirdRohertragProzentVonVkNettoBerechnet { get; set; }

        public int BerechnungsArtDerKennzahlen { get; set; }

        public IZeitraum Zeitraum { get; set; }

        public string Artikelformat { get; set; }
    }
}

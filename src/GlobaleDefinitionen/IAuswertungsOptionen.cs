namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Einstellungen, nach denen eine Auswertung ihre Kennzahlen bildet.
    /// </summary>
    public interface IAuswertungsOptionen
    {
        bool HatVergleichsZeitraum1 { get; }

        bool HatVergleichsZeitraum2 { get; }

        bool Monatsfrequenz { get; }

        bool WirdDerVkNettoBenutzt { get; }

        bool WirdDerEkNettoBenutzt { get; }

        bool WirdRohertragProzentVonVkNettoBerechnet { get; }

        int BerechnungsArtDerKennzahlen { get; }

        IZeitraum Zeitraum { get; }

        string Artikelformat { get; }
    }
}

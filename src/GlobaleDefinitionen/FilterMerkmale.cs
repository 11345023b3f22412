/*
 * Holds 24 independent bool flags, one per filter feature from Farbe to Kundeneigenschaft5, plus
 * the element status. All flags start false, so an object that was never filled marks every
 * feature as absent.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Merkmale, nach denen gefiltert werden kann: vorhanden, wenn der Mandant Einträge dazu hat.
    /// </summary>
    public class FilterMerkmale : IAbbildung
    {
        public bool Farbe { get; set; }

        public bool Warengruppe { get; set; }

        public bool Hersteller { get; set; }

        public bool Filiale { get; set; }

        public bool Saison { get; set; }

        public bool Jahreszeit { get; set; }

        public bool Absatz { get; set; }

        public bool Erlebnis { get; set; }

        public bool Form { get; set; }

        public bool Material { get; set; }

        public bool Risiko { get; set; }

        public bool Sohle { get; set; }

        public bool Weite { get; set; }

        public bool Handelsmarke { get; set; }

        public bool Futter { get; set; }

        public bool Aktion { get; set; }

        public bool Reduzierung { get; set; }

        public bool Geschlecht { get; set; }

        public bool Aktionsgrund { get; set; }

        /// <summary>
        /// Kundeneigenschaft1 to Kundeneigenschaft5 are numbered flags of one kind, so a sixth
        /// would need a new property here.
        /// </summary>
        public bool Kundeneigenschaft1 { get; set; }

        public bool Kundeneigenschaft2 { get; set; }

        public bool Kundeneigenschaft3 { get; set; }

        public bool Kundeneigenschaft4 { get; set; }

        public bool Kundeneigenschaft5 { get; set; }

        public ElementStatus Status { get; set; }
    }
}

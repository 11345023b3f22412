namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Größensuche, bei der Suche mit Bestand mit den Beständen der abgebenden Filiale, der Umsatzfiliale und aller Filialen.
    /// </summary>
    public class GroesseSuche : IAbbildung
    {
        public byte grps_pos_ref { get; set; }

        public string grps_groesse { get; set; }

        public string grps_druck { get; set; }

        public decimal abes_m_bestand_abg { get; set; }

        public decimal abes_m_bestand_ums { get; set; }

        public decimal bestand_summe { get; set; }

        public ElementStatus Status { get; set; }
    }
}

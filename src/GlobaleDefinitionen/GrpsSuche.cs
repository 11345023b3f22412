namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (GroessenSuchAdapter).
    /// </summary>
    public class GrpsSuche : IAbbildung
    {
        public byte grps_pos_ref { get; set; }

        public string grps_groesse { get; set; }

        public ElementStatus Status { get; set; }
    }
}

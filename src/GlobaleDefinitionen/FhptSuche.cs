namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (FhptSucheAdapter).
    /// </summary>
    public class FhptSuche : IAbbildung
    {
        public string fhpt_fhpt { get; set; }

        public string fhpt_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}

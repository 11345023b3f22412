namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Filtermakro des Formulars KerFilter.
    /// </summary>
    public class KerFilterMakro : IAbbildung, IFilterMakro
    {
        public string MakroBezeichnung { get; set; }

        public ElementStatus Status { get; set; }
    }
}

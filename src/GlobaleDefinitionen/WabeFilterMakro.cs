namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Filtermakro des Formulars WabeFilter.
    /// </summary>
    public class WabeFilterMakro : IAbbildung, IFilterMakro
    {
        public string MakroBezeichnung { get; set; }

        public ElementStatus Status { get; set; }
    }
}

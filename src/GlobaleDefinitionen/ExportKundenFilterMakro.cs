namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Filtermakro des Formulars ExportKundenFilter.
    /// </summary>
    public class ExportKundenFilterMakro : IAbbildung, IFilterMakro
    {
        public string MakroBezeichnung { get; set; }

        public ElementStatus Status { get; set; }
    }
}

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Filtermakro des Formulars ArtikelFilter.
    /// </summary>
    public class ArtikelFilterMakro : IAbbildung, IFilterMakro
    {
        public string MakroBezeichnung { get; set; }

        public ElementStatus Status { get; set; }
    }
}

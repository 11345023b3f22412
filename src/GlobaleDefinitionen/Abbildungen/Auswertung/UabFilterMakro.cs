using GlobaleDefinitionen;

namespace GlobaleDefinitionen.Abbildungen.Auswertung
{
    /// <summary>
    /// Ein Filtermakro des Formulars UabFilter.
    /// </summary>
    public class UabFilterMakro : IAbbildung, IFilterMakro
    {
        public string MakroBezeichnung { get; set; }

        public ElementStatus Status { get; set; }
    }
}

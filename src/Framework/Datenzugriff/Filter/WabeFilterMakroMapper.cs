using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Mapper-Klasse zum Abruf von Filtermakrodefinitionen für den Wareneingangsbuchungsfilter.
    /// </summary>
    public class WabeFilterMakroMapper : FilterMakroMapperBasis<WabeFilterMakro>, IWabeFilterMakroMapper
    {
        #region Eigenschaften

        /// <summary>
        /// Gibt den Typ des Formulars zurück.
        /// </summary>
        protected override string _Formular
        {
            // This string is the form key that separates goods-receipt booking macros from those
            // of other filters, for example 'UabFilter'.
            get { return "WabeFilter"; }
        }

        #endregion // Eigenschaften
    }
}

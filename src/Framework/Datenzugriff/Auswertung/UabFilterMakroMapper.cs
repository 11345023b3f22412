using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen.Auswertung;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Mapper-Klasse zum Abruf von Filtermakrodefinitionen für den UAB-Filter.
    /// </summary>
    public class UabFilterMakroMapper : FilterMakroMapperBasis<UabFilterMakro>, IUabFilterMakroMapper
    {
        #region Eigenschaften

        /// <summary>
        /// Gibt den Typ des Formulars zurück.
        /// </summary>
        protected override string _Formular
        {
            // This string is the form key that separates UAB macros from those of other filters,
            // for example 'WabeFilter'.
            get { return "UabFilter"; }
        }

        #endregion // Eigenschaften
    }
}

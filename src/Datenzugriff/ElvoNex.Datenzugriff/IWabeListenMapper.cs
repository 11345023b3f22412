/*
 * Defines a Wabe list mapper and a generic temporary-table builder that creates, fills and deletes
 * its table.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWabeListenMapper : IDatenMapper<WabeListenZeile>
    {
        /// <summary>
        /// The isCsvExport flag tells the fetch whether its rows are intended for CSV export.
        /// </summary>
        ObservableCollection<WabeListenZeile> HoleWabeListenZeilenFuer(
            ServerParameter parameter,
            IList<Filterkriterium> filter,
            IList<Ferg> ergebnisSpalten,
            bool isCsvExport);

        FehlerObjekt ErmittleUndSchreibeDaten(ServerParameter serverParameter, IList<Filterkriterium> filterParameter, string dateiname, IList<Ferg> ergebnisSpalten);
    }

    /// <summary>
    /// The type parameter is contravariant, so a builder for a base booking-parameter type can
    /// stand in for one taking a derived type.
    /// </summary>
    public interface IWabeTabellenersteller<in T1> where T1 : IBuchungsparameter
    {
        string Tabellenname { get; }

        void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff, T1 parameter);

        void LoescheTabelle(ServerParameter serverParameter);
    }
}

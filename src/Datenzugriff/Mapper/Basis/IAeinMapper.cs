/*
 * Extends the Aein mapper with visible key figure fields for a filter, Merkmale by bezeichnung
 * text and a bool flag for showing marketplaces.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;
using GlobaleDefinitionen.Einstellungenverwaltung;

namespace ElvoNex.Datenzugriff
{
    public interface IAeinMapper : IDatenMapper<Aein>
    {
        #region Methoden

        IList<Aein> ErmittleSichtbareKennzahlenFelder(ServerParameter serverParameter, IList<Filterkriterium> kennzahlenFilter);
        ObservableCollection<Aein> HoleMerkmaleFuer(ServerParameter parameter, string bezeichnung);
        bool HoleMarktplaetzeAnzeigen(ServerParameter parameter);

        #endregion Methoden
    }
}

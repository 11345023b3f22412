/*
 * Adds a query that returns Aeik records in an observable collection, named for permission
 * filtering.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;

namespace ElvoNex.Datenzugriff
{
    public interface IAeikMapper : IDatenMapper<Aeik>
    {
        #region Methoden

        ObservableCollection<Aeik> HoleAlleMitBerechtigung(ServerParameter parameter);

        #endregion Methoden
    }
}

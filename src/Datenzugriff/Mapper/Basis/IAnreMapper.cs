/*
 * Extends the Anre mapper with a lookup that returns the Anre records matching a given salutation
 * text.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;

namespace ElvoNex.Datenzugriff
{
    public interface IAnreMapper : IDatenMapper<Anre>
    {
        #region Methoden

        ObservableCollection<Anre> ErmittleSchluesselFuerAnrede(ServerParameter serverParameter, string anrede);

        #endregion Methoden
    }
}

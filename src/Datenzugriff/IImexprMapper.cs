/*
 * Extends IDatenMapper for Imexpr, from the Auswertung namespace, with a collection read and a
 * nullable DateTime read, so callers must handle a missing date.
 */
using System;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen.Auswertung;

namespace ElvoNex.Datenzugriff
{
    public interface IImexprMapper : IDatenMapper<Imexpr>
    {
        ObservableCollection<Imexpr> HoleAnzahl(ServerParameter parameter);
        DateTime? HoleAeltesteDatum(ServerParameter serverparameter);
    }
}

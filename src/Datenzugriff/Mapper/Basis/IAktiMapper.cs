/*
 * Adds ErzeugeNeueAktion, which takes an Akti record and returns an int.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;

namespace ElvoNex.Datenzugriff
{
    public interface IAktiMapper : IDatenMapper<Akti>
    {
        #region Methoden

        int ErzeugeNeueAktion(ServerParameter parameter, Akti akti);

        #endregion Methoden
    }
}

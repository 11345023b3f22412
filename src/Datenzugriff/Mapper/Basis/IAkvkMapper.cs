/*
 * Adds a query that returns every Akvk record for one supplier key as an IList.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IAkvkMapper : IDatenMapper<Akvk>
    {
        #region Methoden

        IList<Akvk> HoleAlleFuerLieferanten(ServerParameter parameter, int keyLief);

        #endregion Methoden
    }
}

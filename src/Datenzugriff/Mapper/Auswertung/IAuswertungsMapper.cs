/*
 * Reads evaluation rows of type T1 from a select statement and its named parameters, with setters
 * for the filter, the list type and the article list definitions.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAuswertungsMapper<T1>
    {
        #region Methoden

        IList<T1> ErmittleAuswertungsdaten(ServerParameter serverParameter, string selectStatement, Dictionary<string, object> parameter);

        /// <summary>
        /// The longer overload also takes grouping levels and a list of int references.
        /// </summary>
        IList<T1> ErmittleAuswertungsdaten(ServerParameter serverParameter, string selectStatement, Dictionary<string, object> selectStatementParameter, IList<Auswertungsgruppierungsebene> gruppierungsebenen, List<int> referenzen);

        void SetzeFilter(IList<Filterkriterium> filterErgebnis);

        void SetzeListentyp(string listentyp);

        void SetzeArtikelListenDefinition(IDictionary<int, GlobaleDefinitionen.ListenDefinition> artikellistenDefinitionen);


        #endregion Methoden
    }
}

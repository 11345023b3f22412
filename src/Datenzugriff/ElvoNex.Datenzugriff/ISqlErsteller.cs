/*
 * Contracts for SQL builders. Besides their Erstelle calls, they expose placeholder strings for
 * the field list, join and order-by, and a list of tables.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ISqlErstellerBasis
    {
        string PlatzhalterFeldListe { get; set; }
        string PlatzhalterJoin { get; set; }
        IList<string> TabellenListe { get; set; }

        void Erstelle(ServerParameter parameter, IList<Filterkriterium> filter);
    }

    public interface ISqlErsteller : ISqlErstellerBasis
    {
        string PlatzhalterOrderBy { get; set; }

        /// <summary>
        /// This overload also receives the filter result columns and the article list definitions.
        /// </summary>
        void Erstelle(ServerParameter parameter, IList<Filterkriterium> filter, IList<Ferg> filterErgebnisse, ArtikellistenDefinitionen listenDefinitionen);

        string ErgaenzeStatementWennVerschluesselteDb(string sqlStatement);
    }
}

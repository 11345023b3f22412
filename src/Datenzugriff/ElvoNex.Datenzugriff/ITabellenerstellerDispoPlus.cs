/*
 * Creates and fills a temporary table from a list of DispoPlus position parameters through the
 * given IDbZugriff; Tabellenname gives its name.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ITabellenerstellerDispoPlus
    {
        string Tabellenname { get; }

        void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff, IList<IBuchungsparameterDispoPlusPosition> liste);
    }
}

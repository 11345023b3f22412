/*
 * Creates and fills a temporary table from a list of DispoMinus position parameters through the
 * given IDbZugriff; Tabellenname gives its name.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ITabellenerstellerDispoMinus
    {
        string Tabellenname { get; }

        void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff, IList<IBuchungsparameterDispoMinusPosition> liste);
    }
}

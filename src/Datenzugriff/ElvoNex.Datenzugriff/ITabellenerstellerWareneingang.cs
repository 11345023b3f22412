/*
 * Creates and fills a temporary table from Wareneingang booking parameters through the given
 * IDbZugriff; Tabellenname gives its name.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ITabellenerstellerWareneingang
    {
        string Tabellenname { get; }

        void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff, IBuchungsparameterWareneingang parameter);
    }
}

/*
 * Creates and fills a temporary table from DispoAenderung booking parameters through the given
 * IDbZugriff; Tabellenname gives its name.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ITabellenerstellerDispoAenderung
    {
        string Tabellenname { get; }

        void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff, IBuchungsparameterDispoAenderung parameter);
    }
}

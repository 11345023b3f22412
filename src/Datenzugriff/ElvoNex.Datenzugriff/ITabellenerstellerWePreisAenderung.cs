/*
 * Creates and fills a temporary table from WePreisAenderung booking parameters through the given
 * IDbZugriff; Tabellenname gives its name.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ITabellenerstellerWePreisAenderung
    {
        string Tabellenname { get; }

        void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff, IBuchungsparameterWePreisAenderung parameter);
    }
}

/*
 * Creates and fills a temporary table from LagerRetourenFilialverschiebung booking parameters
 * through the given IDbZugriff; Tabellenname gives the table's name.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ITabellenErstellerLagerRetourenFilialverschiebung
    {
        string Tabellenname { get; }

        void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff, IBuchungsparameterLagerRetourenFilialverschiebung parameter);
    }
}

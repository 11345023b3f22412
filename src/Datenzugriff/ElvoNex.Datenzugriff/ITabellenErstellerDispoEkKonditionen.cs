/*
 * Creates and fills a temporary table from DispoEkKonditionen booking parameters through the given
 * IDbZugriff; Tabellenname gives the table's name.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ITabellenErstellerDispoEkKonditionen
    {
        string Tabellenname { get; }

        void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff, IBuchungsparameterDispoEkKonditionen parameter);
    }
}

/*
 * Creates and fills a temporary table from MengenKorrekturFuerLagerRetoure booking parameters
 * through the given IDbZugriff; Tabellenname gives the table's name.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ITabellenErstellerMengenKorrekturFuerLagerRetoure
    {
        string Tabellenname { get; }

        void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff, IBuchungsparameterMengenKorrekturFuerLagerRetoure parameter);
    }
}

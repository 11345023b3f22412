/*
 * Binds ISpAusfuehrer to the MengenKorrekturFuerLagerRetoure parameters and to the result type
 * from the Buchungen namespace.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerMengenKorrekturFuerLagerRetoure : ISpAusfuehrer<IBuchungsparameterMengenKorrekturFuerLagerRetoure, Buchungen.BuchungsergebnisMengenKorrekturFuerLagerRetoure>
    {
    }
}

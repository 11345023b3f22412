/*
 * Binds ISpAusfuehrer to the AbgangFuerKundenretoure parameter and result types and adds no
 * members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerAbgangFuerKundenretoure : ISpAusfuehrer<IBuchungsparameterAbgangFuerKundenretoure, BuchungsergebnisAbgangFuerKundenretoure>
    {
    }
}

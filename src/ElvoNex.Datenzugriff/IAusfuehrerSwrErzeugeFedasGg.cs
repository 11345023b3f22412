/*
 * Binds ISpAusfuehrer to the SwrErzeugeFedasGg parameter and result types and adds no members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerSwrErzeugeFedasGg : ISpAusfuehrer<IBuchungsparameterSwrErzeugeFedasGg, BuchungsergebnisSwrErzeugeFedasGg>
    {
    }
}

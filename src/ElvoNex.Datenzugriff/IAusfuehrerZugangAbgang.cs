/*
 * Runner for stock additions and removals, with its own parameter and result types.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerZugangAbgang : ISpAusfuehrer<IBuchungsparameterZugangAbgang, BuchungsergebnisZugangAbgang>
    {
    }
}

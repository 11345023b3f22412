/*
 * Runner for goods receipt price changes, tying the matching parameter and result types.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerWePreisAenderung : ISpAusfuehrer<IBuchungsparameterWePreisAenderung, BuchungsergebnisWePreisAenderung>
    {
    }
}

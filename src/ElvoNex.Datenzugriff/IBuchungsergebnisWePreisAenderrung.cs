/*
 * Result of a goods receipt price change; adds nothing beyond the booking error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisWePreisAenderrung : IBuchungsergebnis
    {
    }
}

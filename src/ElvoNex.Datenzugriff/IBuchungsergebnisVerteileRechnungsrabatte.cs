/*
 * Result of distributing invoice discounts; only the inherited booking error object is carried.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisVerteileRechnungsrabatte : IBuchungsergebnis
    {
    }
}

/*
 * Result of a Furnituren sale booking; adds no members beyond the booking error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisVerkaufFurnituren : IBuchungsergebnis
    {
    }
}

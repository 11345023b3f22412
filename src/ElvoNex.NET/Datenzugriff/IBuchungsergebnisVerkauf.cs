/*
 * Narrows IBuchungsergebnis to a result that carries its IBuchungVerkauf booking as Buchung.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisVerkauf : IBuchungsergebnis
    {
        IBuchungVerkauf Buchung { get; set; }
    }
}

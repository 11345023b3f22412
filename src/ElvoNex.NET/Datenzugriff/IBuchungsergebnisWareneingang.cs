/*
 * Narrows IBuchungsergebnis to a result carrying an IBuchungWareneingang, from
 * GlobaleDefinitionen.Buchungen, as Buchung.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisWareneingang : IBuchungsergebnis
    {
        IBuchungWareneingang Buchung { get; set; }
    }
}

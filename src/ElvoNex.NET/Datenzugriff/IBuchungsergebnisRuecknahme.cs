/*
 * Narrows IBuchungsergebnis to a result that carries its IBuchungRuecknahme booking as Buchung.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisRuecknahme: IBuchungsergebnis
    {
        IBuchungRuecknahme Buchung { get; set; }
    }
}

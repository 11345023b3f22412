/*
 * Splits input at semicolons, so the trimmed first part becomes grga and the trimmed second
 * becomes groesse, or null when it is missing or blank. The subclass reuses both static helpers.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Zerlegt eine Größeneingabe der Form "Größengang;Größe"; ohne Größe (oder mit leerer) ist die Größe null.
    /// </summary>
    public class GroessengangGroesseBearbeiter
    {
        protected const char _Trennzeichen = ';';

        public GroessengangBearbeiterErgebnis ZerlegeEingabe(string eingabe)
        {
            var ergebnis = new GroessengangBearbeiterErgebnis();
            _UebernimmGroessengangUndGroesse(_Zerlege(eingabe), ergebnis);
            return ergebnis;
        }

        protected static string[] _Zerlege(string eingabe)
        {
            // Null becomes the empty string, so Split returns one empty part and teile[0] is
            // always present.
            return (eingabe ?? string.Empty).Split(_Trennzeichen);
        }

        protected static void _UebernimmGroessengangUndGroesse(string[] teile, GroessengangBearbeiterErgebnis ergebnis)
        {
            ergebnis.grga = teile[0].Trim();
            ergebnis.groesse = teile.Length > 1 && teile[1].Trim().Length > 0 ? teile[1].Trim() : null;
        }
    }
}

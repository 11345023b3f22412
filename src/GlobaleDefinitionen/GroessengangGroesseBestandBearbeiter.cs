/*
 * Splits input like the base class and also parses positions 2 to 5 as keyAgru, keyAaus,
 * keyFiliAbg and keyFiliUms. ZerlegeEingabe hides the base method with new, so calls through a
 * base-typed reference skip the keys.
 */
using System.Globalization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Zerlegt eine Größeneingabe der Form "Größengang;Größe;Artikel;Ausführung;abgebende Filiale;Umsatzfiliale"
    /// (Schlüssel); fehlende Schlüssel sind 0, eine fehlende Größe ist null.
    /// </summary>
    public class GroessengangGroesseBestandBearbeiter : GroessengangGroesseBearbeiter
    {
        public new GroessengangBestandBearbeiterErgebnis ZerlegeEingabe(string eingabe)
        {
            string[] teile = _Zerlege(eingabe);
            var ergebnis = new GroessengangBestandBearbeiterErgebnis
            {
                keyAgru = _SchluesselAus(teile, 2),
                keyAaus = _SchluesselAus(teile, 3),
                keyFiliAbg = _SchluesselAus(teile, 4),
                keyFiliUms = _SchluesselAus(teile, 5)
            };
            _UebernimmGroessengangUndGroesse(teile, ergebnis);
            return ergebnis;
        }

        private static int _SchluesselAus(string[] teile, int index)
        {
            int schluessel;
            // Missing or unparsable parts give 0, e.g. "G;1;12;x" yields keyAgru 12 and keyAaus 0.
            return teile.Length > index && int.TryParse(teile[index].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out schluessel) ? schluessel : 0;
        }
    }
}

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Filtert ein Ergebnis nach dem Kriterium AQ.
    /// </summary>
    public class ErgebnisfilterAq : Ergebnisfilter
    {
        /// <summary>
        /// Uses the Ermittler's current Umsatz and Bestand, not values taken from the position.
        /// </summary>
        protected override void _Berechne(BLKurzPosition position)
        {
            _Wert = Ermittler.BerechneAq();
        }
    }
}

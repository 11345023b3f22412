using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Filtert ein Ergebnis nach dem Kriterium Bestand.
    /// </summary>
    public class ErgebnisfilterBestand : Ergebnisfilter
    {
        /// <summary>
        /// Uses the stock quantity already carried by the position.
        /// </summary>
        protected override void _Berechne(BLKurzPosition position)
        {
            _Wert = position.BestandMenge;
        }
    }
}

/*
 * The value is true exactly when BestandMenge is not zero, so a stock of 0 gives false.
 */
namespace ElvoNex.Datenzugriff
{
    using GlobaleDefinitionen;

    public class ErgebnisfilterMitBestand : ErgebnisfilterUngleichNull
    {
        protected override void _Berechne(BLKurzPosition position)
        {
            this._Wert = position.BestandMenge != 0;
        }
    }
}

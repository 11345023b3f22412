/*
 * Uses the position's UmsatzMenge directly as the value this result filter checks.
 */
namespace ElvoNex.Datenzugriff
{
    using GlobaleDefinitionen;

    public class ErgebnisfilterVerkauf : Ergebnisfilter
    {
        protected override void _Berechne(BLKurzPosition position)
        {
            this._Wert = position.UmsatzMenge;
        }
    }
}

/*
 * Uses the position's DispoMenge directly as the value this result filter checks.
 */
namespace ElvoNex.Datenzugriff
{
    using GlobaleDefinitionen;

    public class ErgebnisfilterOffeneDispos : Ergebnisfilter
    {
        protected override void _Berechne(BLKurzPosition position)
        {
            this._Wert = position.DispoMenge;
        }
    }
}

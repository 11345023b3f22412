/*
 * Takes the value from Ermittler.BerechneDb; the position argument is not read.
 */
namespace ElvoNex.Datenzugriff
{
    using GlobaleDefinitionen;

    public class ErgebnisfilterDb : Ergebnisfilter
    {
        protected override void _Berechne(BLKurzPosition position)
        {
            this._Wert = this.Ermittler.BerechneDb();
        }
    }
}

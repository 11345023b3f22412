/*
 * Result filter whose value is the online return rate from its Ermittler; the position is ignored.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ErgebnisfilterOrq : Ergebnisfilter 
    {
        protected override void _Berechne(BLKurzPosition position)
        {
            _Wert = Ermittler.BerechneOnlineRetourenquote();
        }
    }
}

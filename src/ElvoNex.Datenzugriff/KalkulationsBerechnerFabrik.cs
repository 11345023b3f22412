/*
 * Hands out a new KalkulationsBerechner on each call of ErzeugeKalkulationsBerechner.
 */
using ElvoNex.Implementationen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Interfaces;

namespace ElvoNex.Datenzugriff
{
    public class KalkulationsBerechnerFabrik : IKalkulationsBerechnerFabrik
    {
        public KalkulationsBerechnerFabrik(ServerParameter serverParameter, IOptiService optiService)
        {
        }

        public IKalkulationsBerechner ErzeugeKalkulationsBerechner()
        {
            // The calculator holds no state, so every caller gets its own instance.
            return new KalkulationsBerechner();
        }
    }
}

/*
 * Holds a settable IBLWerteErmittler, takes a Filterkriterium through Uebernimm, and returns a
 * bool for a given BLKurzPosition.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IErgebnisfilter
    {
        IBLWerteErmittler Ermittler { get; set; }
        void Uebernimm(Filterkriterium filter);
        bool MussInsErgebnis(BLKurzPosition position);
    }
}

/*
 * Has the same shape as IErgebnisfilter, but its calculator is an IKennzahlenBerechner and it
 * checks KerKompaktAbbildung positions.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKerErgebnisfilter
    {
        IKennzahlenBerechner Berechner { get; set; }
        void Uebernimm(Filterkriterium filter);
        bool MussInsErgebnis(KerKompaktAbbildung position);
    }
}

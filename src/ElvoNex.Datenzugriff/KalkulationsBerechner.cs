using GlobaleDefinitionen.Interfaces;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Kalkulationsfaktor (VK zu EK), Abschlag (Spanne in Prozent des VK) und Durchschnittspreis.
    /// Ist ein Nenner 0, ist das Ergebnis 0.
    /// </summary>
    public class KalkulationsBerechner : IKalkulationsBerechner
    {
        public decimal BerechneVkIstDurchschnitt(decimal vkIst, int menge)
        {
            return menge == 0 ? 0 : vkIst / menge;
        }

        public decimal BerechneKalkulation(decimal ek, decimal vk)
        {
            return ek == 0 ? 0 : vk / ek;
        }

        /// <summary>
        /// Kalkuliert wird auf den EK netto; fehlt er, auf den EK brutto.
        /// </summary>
        public decimal BerechneKalkulation(decimal ekNetto, decimal ekBrutto, decimal vk)
        {
            return BerechneKalkulation(ekNetto != 0 ? ekNetto : ekBrutto, vk);
        }

        /// <summary>
        /// Abschlag in Prozent: (VK - EK) / VK = 1 - 1 / Kalkulation.
        /// </summary>
        public decimal BerechneAbschlagInProzentAusKalkulation(decimal kalkulation)
        {
            return kalkulation == 0 ? 0 : (1m - 1m / kalkulation) * 100m;
        }
    }
}

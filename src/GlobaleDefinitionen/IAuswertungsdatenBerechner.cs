/*
 * Declares the calculation steps over Auswertungsdaten. The void methods fill or round values in
 * the object passed in, BerechneDifferenzen returns an Auswertungsdaten built from two sets, and
 * the two Soll-Kalkulation methods return a single decimal.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Berechnet die abgeleiteten Werte der Auswertungsdaten.
    /// </summary>
    public interface IAuswertungsdatenBerechner
    {
        /// <summary>
        /// Takes only the kind of key-figure calculation; the next overload takes the full
        /// IAuswertungsOptionen instead, which also exposes BerechnungsArtDerKennzahlen.
        /// </summary>
        void SetzeBerechneteWerteIn(Auswertungsdaten auswertungsdaten, AuswertungsvorgangTyp vorgang, int berechnungsArtDerKennzahlen);

        void SetzeBerechneteWerteIn(Auswertungsdaten auswertungsdaten, AuswertungsvorgangTyp vorgang, IAuswertungsOptionen auswertungsOptionen);

        void RundeAuswertungsdaten(Auswertungsdaten auswertungsdaten);

        Auswertungsdaten BerechneDifferenzen(Auswertungsdaten auswertungsdaten, Auswertungsdaten vergleichsdaten);

        decimal BerechneSollKalkulation(decimal ekNetto, decimal ekBrutto, decimal vkAuswertBrutto, decimal vkAuswertNetto, IAuswertungsOptionen auswertungsOptionen);

        decimal BerechneSollKalkulationAnhandMwst(decimal ekNetto, decimal ekBrutto, decimal vkSoll, decimal mwstProzent, IAuswertungsOptionen auswertungsOptionen);
    }
}

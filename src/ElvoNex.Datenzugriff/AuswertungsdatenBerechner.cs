/*
 * Computes derived key figures on Auswertungsdaten in place. It derives Spanne and Rohertrag from
 * EK and VK and rounds every monetary field to two decimals. It also forms field-by-field
 * differences of two data sets and the Soll-Kalkulation as VK divided by EK. Both
 * SetzeBerechneteWerteIn overloads only decide whether EK and VK are taken net or gross, then
 * share one private routine. Which VK is used depends on whether the process type counts as a
 * sale. All rounding goes through one helper, so results agree to the cent.
 */
using System;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Berechnet Spanne und Rohertrag der Auswertungsdaten, rundet sie und bildet Differenzen und Soll-Kalkulationen.
    /// Verkaufsvorgänge rechnen mit dem VK ist, alle anderen (Bestand, Wareneingang, Dispo, …) mit dem VK der Auswertung.
    /// </summary>
    public class AuswertungsdatenBerechner : IAuswertungsdatenBerechner
    {
        /// <summary>
        /// Berechnungsart der Kennzahlen: aus den Bruttowerten (EK brutto, VK brutto).
        /// </summary>
        public const int BerechnungsartBrutto = 1;

        public void SetzeBerechneteWerteIn(Auswertungsdaten auswertungsdaten, AuswertungsvorgangTyp vorgang, int berechnungsArtDerKennzahlen)
        {
            // Any value other than 1 selects net for both EK and VK; 0 and 2 both mean net.
            bool netto = berechnungsArtDerKennzahlen != BerechnungsartBrutto;
            _SetzeBerechneteWerteIn(auswertungsdaten, vorgang, netto, netto);
        }

        public void SetzeBerechneteWerteIn(Auswertungsdaten auswertungsdaten, AuswertungsvorgangTyp vorgang, IAuswertungsOptionen auswertungsOptionen)
        {
            // Without options, both EK and VK are taken net.
            bool ekNetto = auswertungsOptionen == null || auswertungsOptionen.WirdDerEkNettoBenutzt;
            bool vkNetto = auswertungsOptionen == null || auswertungsOptionen.WirdDerVkNettoBenutzt;
            _SetzeBerechneteWerteIn(auswertungsdaten, vorgang, ekNetto, vkNetto);
        }

        public void RundeAuswertungsdaten(Auswertungsdaten auswertungsdaten)
        {
            // Null is ignored.
            if (auswertungsdaten == null)
            {
                return;
            }

            // Each field is rounded to two decimals away from zero. Quantities such as Menge are
            // left untouched.
            auswertungsdaten.EkBrutto = _Runde(auswertungsdaten.EkBrutto);
            auswertungsdaten.EkNetto = _Runde(auswertungsdaten.EkNetto);
            auswertungsdaten.BtEk = _Runde(auswertungsdaten.BtEk);
            auswertungsdaten.EkKosten = _Runde(auswertungsdaten.EkKosten);
            auswertungsdaten.VkAktBrutto = _Runde(auswertungsdaten.VkAktBrutto);
            auswertungsdaten.VkAktNetto = _Runde(auswertungsdaten.VkAktNetto);
            auswertungsdaten.VkAuswertBrutto = _Runde(auswertungsdaten.VkAuswertBrutto);
            auswertungsdaten.VkAuswertNetto = _Runde(auswertungsdaten.VkAuswertNetto);
            auswertungsdaten.AvgVkBrutto = _Runde(auswertungsdaten.AvgVkBrutto);
            auswertungsdaten.AvgVkNetto = _Runde(auswertungsdaten.AvgVkNetto);
            auswertungsdaten.VkIstBrutto = _Runde(auswertungsdaten.VkIstBrutto);
            auswertungsdaten.VkIstNetto = _Runde(auswertungsdaten.VkIstNetto);
            auswertungsdaten.VkSollChargeBrutto = _Runde(auswertungsdaten.VkSollChargeBrutto);
            auswertungsdaten.VkSollChargeNetto = _Runde(auswertungsdaten.VkSollChargeNetto);
            auswertungsdaten.ReduWertBrutto = _Runde(auswertungsdaten.ReduWertBrutto);
            auswertungsdaten.ReduWertNetto = _Runde(auswertungsdaten.ReduWertNetto);
            auswertungsdaten.KalkverlustBrutto = _Runde(auswertungsdaten.KalkverlustBrutto);
            auswertungsdaten.KalkverlustNetto = _Runde(auswertungsdaten.KalkverlustNetto);
            auswertungsdaten.ReduWert = _Runde(auswertungsdaten.ReduWert);
            auswertungsdaten.Spanne = _Runde(auswertungsdaten.Spanne);
            auswertungsdaten.Rohertrag = _Runde(auswertungsdaten.Rohertrag);
        }

        /// <summary>
        /// Bildet die Differenz (Daten minus Vergleichsdaten) jeder Menge und jedes Werts; fehlende Daten zählen als 0.
        /// </summary>
        public Auswertungsdaten BerechneDifferenzen(Auswertungsdaten auswertungsdaten, Auswertungsdaten vergleichsdaten)
        {
            // The result is always a new object; neither input is changed.
            Auswertungsdaten a = auswertungsdaten ?? new Auswertungsdaten();
            Auswertungsdaten b = vergleichsdaten ?? new Auswertungsdaten();
            return new Auswertungsdaten
            {
                Menge = a.Menge - b.Menge,
                AnzahlArtikel = a.AnzahlArtikel - b.AnzahlArtikel,
                ReduMenge = a.ReduMenge - b.ReduMenge,
                OnlineVerkauf = a.OnlineVerkauf - b.OnlineVerkauf,
                OnlineRetoure = a.OnlineRetoure - b.OnlineRetoure,
                EkBrutto = a.EkBrutto - b.EkBrutto,
                EkNetto = a.EkNetto - b.EkNetto,
                BtEk = a.BtEk - b.BtEk,
                EkKosten = a.EkKosten - b.EkKosten,
                VkAktBrutto = a.VkAktBrutto - b.VkAktBrutto,
                VkAktNetto = a.VkAktNetto - b.VkAktNetto,
                VkAuswertBrutto = a.VkAuswertBrutto - b.VkAuswertBrutto,
                VkAuswertNetto = a.VkAuswertNetto - b.VkAuswertNetto,
                AvgVkBrutto = a.AvgVkBrutto - b.AvgVkBrutto,
                AvgVkNetto = a.AvgVkNetto - b.AvgVkNetto,
                VkIstBrutto = a.VkIstBrutto - b.VkIstBrutto,
                VkIstNetto = a.VkIstNetto - b.VkIstNetto,
                VkSollChargeBrutto = a.VkSollChargeBrutto - b.VkSollChargeBrutto,
                VkSollChargeNetto = a.VkSollChargeNetto - b.VkSollChargeNetto,
                ReduWertBrutto = a.ReduWertBrutto - b.ReduWertBrutto,
                ReduWertNetto = a.ReduWertNetto - b.ReduWertNetto,
                KalkverlustBrutto = a.KalkverlustBrutto - b.KalkverlustBrutto,
                KalkverlustNetto = a.KalkverlustNetto - b.KalkverlustNetto,
                ReduWert = a.ReduWert - b.ReduWert,
                Spanne = a.Spanne - b.Spanne,
                Rohertrag = a.Rohertrag - b.Rohertrag
            };
        }

        /// <summary>
        /// Soll-Kalkulation: VK der Auswertung zum EK, netto oder brutto nach den Optionen.
        /// </summary>
        public decimal BerechneSollKalkulation(decimal ekNetto, decimal ekBrutto, decimal vkAuswertBrutto, decimal vkAuswertNetto, IAuswertungsOptionen auswertungsOptionen)
        {
            // Without options, EK is taken net but VK gross. This differs from
            // SetzeBerechneteWerteIn, where missing options mean net for both.
            decimal ek = auswertungsOptionen == null || auswertungsOptionen.WirdDerEkNettoBenutzt ? ekNetto : ekBrutto;
            decimal vk = auswertungsOptionen != null && auswertungsOptionen.WirdDerVkNettoBenutzt ? vkAuswertNetto : vkAuswertBrutto;
            // An EK of 0 gives 0 instead of a division error. For example, VK 29.95 and EK 9 give
            // 3.3277…, rounded to 3.33.
            return ek == 0 ? 0 : _Runde(vk / ek);
        }

        /// <summary>
        /// Soll-Kalkulation aus dem VK soll (brutto); wird der VK netto benutzt, wird die Mehrwertsteuer herausgerechnet.
        /// </summary>
        public decimal BerechneSollKalkulationAnhandMwst(decimal ekNetto, decimal ekBrutto, decimal vkSoll, decimal mwstProzent, IAuswertungsOptionen auswertungsOptionen)
        {
            // Example: a VK soll of 119 at 19 percent gives 119 / 1.19 = 100 net. The gross 119 is
            // passed on as the gross VK.
            decimal vkSollNetto = vkSoll / (1m + mwstProzent / 100m);
            return BerechneSollKalkulation(ekNetto, ekBrutto, vkSoll, vkSollNetto, auswertungsOptionen);
        }

        /// <summary>
        /// Does nothing for null. EK follows ekNetto, and the VK used for Spanne follows vkNetto.
        /// </summary>
        private static void _SetzeBerechneteWerteIn(Auswertungsdaten auswertungsdaten, AuswertungsvorgangTyp vorgang, bool ekNetto, bool vkNetto)
        {
            if (auswertungsdaten == null)
            {
                return;
            }

            bool istVerkauf = _IstVerkauf(vorgang);
            decimal ek = ekNetto ? auswertungsdaten.EkNetto : auswertungsdaten.EkBrutto;
            decimal vkNettoWert = istVerkauf ? auswertungsdaten.VkIstNetto : auswertungsdaten.VkAuswertNetto;
            decimal vkBruttoWert = istVerkauf ? auswertungsdaten.VkIstBrutto : auswertungsdaten.VkAuswertBrutto;
            decimal vk = vkNetto ? vkNettoWert : vkBruttoWert;

            // Rohertrag takes the net VK of the chosen kind (actual or evaluation) minus the EK
            // chosen by ekNetto. It is not rounded here.
            auswertungsdaten.Rohertrag = vkNettoWert - ek;
            // Spanne is the margin in percent of VK. For example, VK 100 and EK 40 give (100 − 40)
            // / 100 × 100 = 60.00. A VK of 0 gives 0 instead of dividing by zero.
            auswertungsdaten.Spanne = vk == 0 ? 0 : _Runde((vk - ek) / vk * 100m);
        }

        private static bool _IstVerkauf(AuswertungsvorgangTyp vorgang)
        {
            // Every process type not listed falls into default and counts as not a sale.
            switch (vorgang)
            {
                case AuswertungsvorgangTyp.Umsatz:
                case AuswertungsvorgangTyp.Verkauf:
                case AuswertungsvorgangTyp.Vverkauf:
                case AuswertungsvorgangTyp.Verkaufswerte:
                case AuswertungsvorgangTyp.VverkaufAnzahlArtikel:
                case AuswertungsvorgangTyp.VkBuchungenMonat:
                case AuswertungsvorgangTyp.VkReduzierungenMonat:
                case AuswertungsvorgangTyp.VkKalkverlustMonat:
                    return true;
                default:
                    return false;
            }
        }

        private static decimal _Runde(decimal wert)
        {
            // Away from zero: 2.345 becomes 2.35 and −2.345 becomes −2.35, where the default
            // rounding to even would give 2.34.
            return Math.Round(wert, 2, MidpointRounding.AwayFromZero);
        }
    }
}

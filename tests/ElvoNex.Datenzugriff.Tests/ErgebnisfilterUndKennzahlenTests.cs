/*
 * These tests run in memory, apart from Initialisiere, which takes the test database's parameters.
 * Filters receive criteria through SetzeFilter and then judge each position through
 * MussInsErgebnis. Kennzahl filters need an Ermittler or Berechner assigned before they can
 * compute the figures they compare. The calculation tests feed fixed values into BLWerteErmittler
 * and AuswertungsdatenBerechner and check the derived figures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Ergebnisfilter behalten genau die Positionen innerhalb ihrer Grenzen; die Kennzahlen ergeben sich aus den Auswertungsdaten.
    /// </summary>
    public class ErgebnisfilterUndKennzahlenTests
    {
        /// <summary>
        /// Builds an inclusive range from two criteria on the same field: GroesserGleich von and
        /// KleinerGleich bis.
        /// </summary>
        private static List<Filterkriterium> _Zwischen(string feld, decimal von, decimal bis)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium { Tabellenfeld = feld, Operator = Operator.GroesserGleich, Wert = von },
                new Filterkriterium { Tabellenfeld = feld, Operator = Operator.KleinerGleich, Wert = bis }
            };
        }

        [Fact]
        public void Mengenfilter_behalten_die_Positionen_zwischen_Von_und_Bis()
        {
            var filter = new AuswertungsergebnisFilter();
            filter.SetzeFilter(_Zwischen("Bestand", 5, 10));

            // From 4, 5, 10 and 11, only 5 and 10 remain, so both bounds are inclusive.
            var behalten = new[] { 4, 5, 10, 11 }.Where(menge => filter.MussInsErgebnis(new BLKurzPosition { BestandMenge = menge }));

            Assert.Equal(new[] { 5, 10 }, behalten);

            var genau = new AuswertungsergebnisFilter();
            genau.SetzeFilter(new List<Filterkriterium> { new Filterkriterium { Tabellenfeld = "Bestand", Operator = Operator.Gleich, Wert = 5 } });
            Assert.Equal(new[] { 5 }, new[] { 4, 5, 6 }.Where(menge => genau.MussInsErgebnis(new BLKurzPosition { BestandMenge = menge })));
        }

        [Fact]
        public void Kennzahlfilter_rechnen_mit_dem_Ermittler_und_MitBestand_verlangt_Bestand()
        {
            var ermittler = new BLWerteErmittler();
            ermittler.Initialisiere(TestDatenbank.Parameter, new AuswertungsOptionen());
            // The filter reads figures such as aq and tor from this Ermittler, not from the
            // position.
            var filter = new AuswertungsergebnisFilter { Ermittler = ermittler };
            List<Filterkriterium> kriterien = _Zwischen("aq", 30, 50);
            kriterien.AddRange(_Zwischen("tor", 0.5m, 2));
            // A "mitbestand" criterion has no operator or value and requires the position itself
            // to have stock.
            kriterien.Add(new Filterkriterium { Tabellenfeld = "mitbestand" });
            // An unknown field is ignored; otherwise the first case below could not pass.
            kriterien.Add(new Filterkriterium { Tabellenfeld = "unbekannt", Operator = Operator.GroesserGleich, Wert = 1 });
            filter.SetzeFilter(kriterien);

            // Sets sales, stock and inventory investment on the Ermittler, then checks a position
            // whose stock defaults to the given stock.
            bool Pruefe(int umsatz, int bestand, decimal ekVerkauf, int? positionsbestand = null)
            {
                ermittler.Umsatz = new Auswertungsdaten { Menge = umsatz };
                ermittler.Bestand = new Auswertungsdaten { Menge = bestand };
                ermittler.InventoryInvestment = new Auswertung.InventoryInvestment { EkBestand = 100, EkVerkauf = ekVerkauf };
                return filter.MussInsErgebnis(new BLKurzPosition { BestandMenge = positionsbestand ?? bestand });
            }

            // The cases fit AQ = sales / (sales + stock) × 100 and TOR = EkVerkauf / EkBestand:
            // 3/(3+7) gives 30 and 50/100 gives 0.5, both lower bounds, so the case is kept.
            Assert.True(Pruefe(3, 7, 50));
            // 2/(2+3) gives 40 and 200/100 gives 2, the upper bound of TOR.
            Assert.True(Pruefe(2, 3, 200));
            // 1/(1+9) gives an AQ of 10, which is below 30.
            Assert.False(Pruefe(1, 9, 100));
            // AQ and TOR fit, but the position's own stock is 0, so mitbestand drops it.
            Assert.False(Pruefe(3, 7, 50, 0));
            // A TOR of 0.4 is below 0.5, and 2.01 in the next case is above 2.
            Assert.False(Pruefe(3, 7, 40));
            Assert.False(Pruefe(3, 7, 201));
        }

        [Fact]
        public void Ker_Filter_der_Onlineretourenquote_behaelt_die_Zeilen_zwischen_den_Grenzen()
        {
            var filter = new KerAuswertungsergebnisFilter { Berechner = new KennzahlenBerechner() };
            filter.SetzeFilter(_Zwischen("OnlineRetourenquote", 20, 40));

            // The rates are returns / sales × 100: 33.3, 10, 50 and 40, so only the first and the
            // last lie within 20 to 40.
            var behalten = new[] { (3, 1), (10, 1), (2, 1), (5, 2) }
                .Where(z => filter.MussInsErgebnis(new KerKompaktAbbildung { OnlineVerkaufsMenge = z.Item1, OnlineRetourenMenge = z.Item2 }));

            Assert.Equal(new[] { (3, 1), (5, 2) }, behalten);

            var genau = new KerAuswertungsergebnisFilter { Berechner = new KennzahlenBerechner() };
            // With Gleich 40 only 5 sales with 2 returns match; 33.3 and 50 do not.
            genau.SetzeFilter(new List<Filterkriterium> { new Filterkriterium { Tabellenfeld = "OnlineRetourenquote", Operator = Operator.Gleich, Wert = 40 } });
            Assert.Equal(new[] { (5, 2) }, new[] { (3, 1), (5, 2), (2, 1) }.Where(z => genau.MussInsErgebnis(new KerKompaktAbbildung { OnlineVerkaufsMenge = z.Item1, OnlineRetourenMenge = z.Item2 })));
        }

        [Fact]
        public void BLWerteErmittler_berechnet_die_Kennzahlen_aus_Umsatz_Bestand_und_Zeitraum()
        {
            var optionen = new AuswertungsOptionen { WirdDerEkNettoBenutzt = true, Zeitraum = new TestZeitraum("2026-01-01", "2026-01-30") };
            var ermittler = new BLWerteErmittler
            {
                Umsatz = new Auswertungsdaten { Menge = 4, EkNetto = 100, EkBrutto = 120, VkIstNetto = 250, VkIstBrutto = 297.5m },
                Bestand = new Auswertungsdaten { Menge = 6, EkNetto = 50 },
                BestandZeitraumAnfang = new Auswertungsdaten { EkNetto = 250 },
                OnlineRetoure = new Auswertungsdaten { OnlineVerkauf = 8, OnlineRetoure = 2 },
                InventoryInvestment = new Auswertung.InventoryInvestment { EkBestand = 200, EkVerkauf = 100, VkVerkauf = 250 }
            };
            ermittler.Initialisiere(TestDatenbank.Parameter, optionen);

            // AQ is 4/(4+6) = 40, ROH is 250 − 100 = 150, and ROH% is 150 / 297.5 × 100 = 50.42,
            // relative to gross sales.
            Assert.Equal((40m, 100m, 150m, 50.42m), (ermittler.Ermittle("AQ"), ermittler.Ermittle("DB"), ermittler.Ermittle("ROH"), Math.Round(ermittler.Ermittle("ROH%"), 2)));
            // KALKIST is 297.5 / 100 = 2.975, rounded to 2.98; the net average price is 250 / 4 =
            // 62.5.
            Assert.Equal((2.98m, 66.44m, 62.5m), (ermittler.Ermittle("KALKIST"), ermittler.Ermittle("ISTABSCHLAG"), ermittler.Ermittle("VkIstDurchschnittNetto")));
            // TOR is 100 / 200 = 0.5, PROF fits 150 / 200 = 0.75, and the online return rate is 2
            // / 8 × 100 = 25.
            Assert.Equal((0.5m, 0.75m, 25m), (ermittler.Ermittle("TOR"), ermittler.Ermittle("PROF"), ermittler.BerechneOnlineRetourenquote()));
            Assert.Equal((8.11m, 486.6m, 40m), (ermittler.BerechneLug(), ermittler.BerechneRkz(), ermittler.BerechneDbInProzent(100, 250, 50)));
            // An unknown key gives 0 instead of an error.
            Assert.Equal(0m, ermittler.Ermittle("UNBEKANNT"));

            ermittler.BerechneIstAbschlag(50, 60, 100);
            // BerechneIstAbschlag with explicit values leaves the sales data and ISTABSCHLAG
            // unchanged.
            Assert.Equal((100m, 297.5m, 66.44m), (ermittler.Umsatz.EkNetto, ermittler.Umsatz.VkIstBrutto, ermittler.Ermittle("ISTABSCHLAG")));
            var ohneDaten = new BLWerteErmittler();
            ohneDaten.Initialisiere(TestDatenbank.Parameter, optionen);
            // Without data these figures return 0 instead of failing on division.
            Assert.All(new[] { "BESTANDMENGE", "DISPOMENGE", "ROH", "ROH%", "ISTABSCHLAG" }, wert => Assert.Equal(0m, ohneDaten.Ermittle(wert)));
        }

        [Fact]
        public void AuswertungsdatenBerechner_bildet_Spanne_Differenzen_und_Soll_Kalkulation()
        {
            var berechner = new AuswertungsdatenBerechner();
            var bestand = new Auswertungsdaten { Menge = 7, EkNetto = 140, EkBrutto = 175, VkAuswertNetto = 350, VkAuswertBrutto = 416.5m, VkIstNetto = 999 };
            var vorjahr = new Auswertungsdaten { Menge = 4, EkNetto = 80.004m };
            var mitVkNetto = new AuswertungsOptionen { WirdDerEkNettoBenutzt = true, WirdDerVkNettoBenutzt = true };

            berechner.SetzeBerechneteWerteIn(bestand, AuswertungsvorgangTyp.Bestand, AuswertungsdatenBerechner.BerechnungsartBrutto);
            Assert.Equal((175m, 57.98m), (bestand.Rohertrag, bestand.Spanne));
            // With net values, Rohertrag is 350 − 140 = 210 and Spanne is 210 / 350 = 60 %;
            // VkIstNetto 999 plays no part.
            berechner.SetzeBerechneteWerteIn(bestand, AuswertungsvorgangTyp.Wareneingang, mitVkNetto);
            Assert.Equal((210m, 60m), (bestand.Rohertrag, bestand.Spanne));

            // Rounding turns 80.004 into 80, so the EK difference below is 140 − 80 = 60.
            berechner.RundeAuswertungsdaten(vorjahr);
            Auswertungsdaten differenz = berechner.BerechneDifferenzen(bestand, vorjahr);
            // The difference is stock minus previous year, field by field: 7 − 4 = 3 and 350 − 0 =
            // 350.
            Assert.Equal((3, 60m, 350m), (differenz.Menge, differenz.EkNetto, differenz.VkAuswertNetto));

            // Fits gross VK over net EK: 416.5 / 140 = 2.975, rounded to 2.98.
            Assert.Equal(2.98m, berechner.BerechneSollKalkulation(140, 175, 416.5m, 350, new AuswertungsOptionen { WirdDerEkNettoBenutzt = true }));
            // Fits removing 19 % VAT from 119, which gives 100, then dividing by EK 50, which
            // gives 2.
            Assert.Equal(2m, berechner.BerechneSollKalkulationAnhandMwst(50, 60, 119, 19, mitVkNetto));
            // An EK of 0 yields 0 instead of a division error.
            Assert.Equal(0m, berechner.BerechneSollKalkulation(0, 0, 100, 84, mitVkNetto));
        }
    }
}

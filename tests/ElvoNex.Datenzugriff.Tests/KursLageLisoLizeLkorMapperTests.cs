/*
 * Tests several small mappers: exchange rates with their current and season-based selection,
 * mandant-free country ISO codes, a licence that must stay unchanged, and loyalty point bookings
 * with running totals. Each test begins with TestDatenbank.Neue() and builds its own rows. The
 * exchange rate test places rates in the past, present and future relative to today. It then
 * checks which rate each query picks, with and without a season (sais) row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class KursLageLisoLizeLkorMapperTests
    {
        private static readonly ServerParameter _Parameter = TestDatenbank.Parameter;

        /// <summary>
        /// Builds a new rate of rate type 1 for mandant 1, valid from ab and, if bis is given, up
        /// to bis.
        /// </summary>
        private static Kurs _Kurs(string von, string nach, DateTime ab, DateTime? bis, decimal kurs)
        {
            return new Kurs { kurs_mandant = 1, kurs_waervon = von, kurs_waerin = nach, kurs_kursart = 1, kurs_abdatum = ab, kurs_bisdatum = bis, kurs_kurs = kurs, kurs_editdat = DateTime.Today, Status = ElementStatus.Neu };
        }

        [Fact]
        public void Kurs_aktuelle_Kurse_und_Saisonkurse_zu_Waehrungen_ermitteln()
        {
            TestDatenbank.Neue();
            DateTime heute = DateTime.Today;
            DateTime saisonbeginn = new DateTime(heute.Year - 1, 3, 1);
            var mapper = new KursMapper();
            // EUR→USD has an old rate from the season start, a current one (1.1) and a future one
            // (1.3). EUR→CHF has already expired. USD→EUR and EUR→GBP each have one started rate.
            foreach (Kurs kurs in new[]
            {
                _Kurs("EUR", "USD", saisonbeginn, null, 1.05m), _Kurs("EUR", "USD", heute.AddDays(-10), null, 1.1m),
                _Kurs("EUR", "USD", heute.AddDays(10), null, 1.3m), _Kurs("EUR", "CHF", heute.AddDays(-5), heute.AddDays(-1), 0.95m),
                _Kurs("USD", "EUR", heute.AddDays(-3), null, 0.9m), _Kurs("EUR", "GBP", saisonbeginn, null, 0.8m)
            })
            {
                mapper.Speichere(_Parameter, kurs);
            }
            // A target currency of only a space is rejected and not stored.
            mapper.Speichere(_Parameter, _Kurs("EUR", " ", heute, null, 1m));
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());
            // Season 5 runs from last year's March 1 for six months, so only rates starting then
            // fall inside it.
            TestDatenbank.Fuehre("INSERT dbo.sais (sais_mandant, sais_key_saison, sais_jzkz, sais_von, sais_bis) VALUES (1, 5, 1, '" + saisonbeginn.ToString("yyyy-MM-dd") + " 00:00:00.000', '" + saisonbeginn.AddMonths(6).ToString("yyyy-MM-dd") + " 00:00:00.000')");

            // Per target currency the latest rate that has started and not expired wins. USD gets
            // 1.1, not the older 1.05 or the future 1.3, and CHF is left out.
            Assert.Equal(new[] { ("GBP", 0.8m), ("USD", 1.1m) }, mapper.HoleKursZuWaehrung(_Parameter, "EUR").OrderBy(k => k.kurs_waerin).Select(k => (k.kurs_waerin, k.kurs_kurs)));
            // A duplicate currency and a null in the list do not add rows. Only EUR→USD at 1.05
            // falls in season 5.
            var saison = mapper.HoleSaisonkurseZuWaehrungen(_Parameter, new[] { "EUR", "USD", "USD", null }, 5);
            Assert.Equal(new[] { (1.05m, 5) }, saison.Select(k => (k.kurs_kurs, k.KeySaison)));
            TestDatenbank.Fuehre("INSERT dbo.sais (sais_mandant, sais_key_saison, sais_jzkz, sais_von, sais_bis) VALUES (1, 6, 3, '2000-01-01 00:00:00.000', '2000-12-31 00:00:00.000'), (1, 7, 1, '" + heute.AddDays(-10).ToString("yyyy-MM-dd") + " 00:00:00.000', '" + heute.AddDays(30).ToString("yyyy-MM-dd") + " 00:00:00.000')");
            // Season 6 lies in the year 2000, where no rate exists. The result is the current
            // EUR→USD rate 1.1, without USD→EUR.
            Assert.Equal(new[] { 1.1m }, mapper.HoleSaisonkurseZuWaehrungen(_Parameter, new[] { "EUR", "USD" }, 6).Select(k => k.kurs_kurs));
            var ohneSaison = mapper.HoleSaisonkurseZuWaehrungen(_Parameter, new[] { "EUR", "USD" }, 0);
            // Season key 0 returns the current rate for each listed source currency: USD→EUR 0.9
            // and EUR→USD 1.1.
            Assert.Equal(new[] { 0.9m, 1.1m }, ohneSaison.Select(k => k.kurs_kurs).OrderBy(k => k));

            Kurs usd = mapper.HoleKursZuWaehrung(_Parameter, "USD").Single();
            usd.kurs_kurs = 0.92m;
            mapper.Speichere(_Parameter, usd);
            Assert.Equal(0.92m, mapper.HoleKursZuWaehrung(_Parameter, "USD").Single().kurs_kurs);
            mapper.Loesche(_Parameter, usd);
            Assert.Empty(mapper.HoleKursZuWaehrung(_Parameter, "USD"));
            // Six rates were stored and one was deleted, which leaves 5. The short list also
            // counts the future and expired rates.
            Assert.Equal(5, mapper.HoleKurzliste(_Parameter).Count);
        }

        [Fact]
        public void Liso_Laendercodes_ohne_Mandant_speichern_filtern_und_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new LisoMapper();
            // Country codes carry no mandant field.
            mapper.Speichere(_Parameter, new Liso { liso_land_bez = "Deutschland", liso_iso_code_2 = "DE", liso_iso_code_3 = "DEU", liso_eu = true, Status = ElementStatus.Neu });
            mapper.Speichere(_Parameter, new Liso { liso_land_bez = "Schweiz", liso_iso_code_2 = "CH", liso_iso_code_3 = "CHE", liso_eu = true, Status = ElementStatus.Neu });
            mapper.Speichere(_Parameter, new Liso { liso_land_bez = "Norwegen", liso_iso_code_2 = "NO", liso_iso_code_3 = "NOR", Status = ElementStatus.Neu });
            // Nirgendwo has no three-letter code and is rejected, so it is never stored.
            mapper.Speichere(_Parameter, new Liso { liso_land_bez = "Nirgendwo", liso_iso_code_2 = "NN", Status = ElementStatus.Neu });
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());

            Liso schweiz = mapper.HoleAlle(_Parameter).Single(l => l.liso_iso_code_2 == "CH");
            schweiz.liso_eu = false;
            mapper.Speichere(_Parameter, schweiz);
            // The filter names the column as liso_EU. After Switzerland is changed, only Germany
            // is still flagged.
            var eu = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "liso_EU", true) };
            Assert.Equal(new[] { "DEU" }, mapper.HoleAlleFuerFilter(_Parameter, eu).Select(l => l.liso_iso_code_3));

            mapper.LoescheFuerFilter(_Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "liso_iso_code_2", "NO") });
            mapper.Loesche(_Parameter, schweiz);
            // Norway was deleted by filter and Switzerland by entity, which leaves Germany alone.
            Assert.Equal("Deutschland", mapper.HoleKurzliste(_Parameter).Single().liso_land_bez);
        }

        [Fact]
        public void Lize_Lizenz_lesen_ohne_sie_zu_aendern()
        {
            TestDatenbank.Neue();
            // Only the mandant 1 licence is visible through the test parameters. Its modules are
            // stored as one separated string.
            TestDatenbank.Fuehre("INSERT dbo.lize (lize_mandant, lize_anzahl_filialen, lize_anzahl_kassen, lize_lizenzierte_module) VALUES (1, 3, 5, 'WWS;KASSE'), (2, 1, 1, 'WWS')");
            var mapper = new LizeMapper();

            Lize lizenz = mapper.HoleAlle(_Parameter).Single();
            Assert.Equal(((byte)3, (byte)5, "WWS;KASSE"), (lizenz.lize_anzahl_filialen, lizenz.lize_anzahl_kassen, lizenz.lize_lizenzierte_module));
            // The licence mapper's save, delete and filter delete must leave the row unchanged.
            // The final read still shows 5 tills.
            lizenz.lize_anzahl_kassen = 50;
            mapper.Speichere(_Parameter, lizenz);
            mapper.Loesche(_Parameter, lizenz);
            mapper.LoescheFuerFilter(_Parameter, new List<Filterkriterium>());
            Assert.Equal((byte)5, mapper.HoleAlle(_Parameter).Single().lize_anzahl_kassen);
        }

        [Fact]
        public void Lkor_Treuepunkte_buchen_summieren_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new LkorMapper();
            // Customer 10 gets +100 and −30, customer 11 gets 7. The sales value is points × 2, so
            // the −30 booking stores −60.
            foreach (var (kund, punkte) in new[] { (10, 100), (10, -30), (11, 7) })
            {
                mapper.Speichere(_Parameter, new Lkor { lkor_mandant = 1, lkor_key_kund = kund, lkor_punkte = punkte, lkor_referenz = "Bon " + punkte, lkor_menge = 1, lkor_vk_wert = punkte * 2, lkor_buchart = 1, lkor_budat = DateTime.Today, lkor_check_nummer = 4711, lkor_editdat = DateTime.Today, Status = ElementStatus.Neu });
            }

            // 100 − 30 = 70 for customer 10. Customer 12 has no bookings and gets 0.
            Assert.Equal(70, mapper.HoleTreuepunkteFuer(_Parameter, 10).BestehendePunkte);
            Assert.Equal(0, mapper.HoleTreuepunkteFuer(_Parameter, 12).BestehendePunkte);
            var alle = mapper.HoleAlle(_Parameter).OrderBy(l => l.lkor_nummer).ToList();
            // Booking numbers are set on insert as 1, 2, 3; the entities never set them.
            Assert.Equal(new[] { 1, 2, 3 }, alle.Select(l => l.lkor_nummer));
            // On a single read row, BestehendePunkte equals that row's own points (−30). lkor_lexp
            // was never set and reads as null.
            Assert.Equal(("Bon -30", -60m, (int?)4711, (int?)null, -30), (alle[1].lkor_referenz, alle[1].lkor_vk_wert, alle[1].lkor_check_nummer, alle[1].lkor_lexp, alle[1].BestehendePunkte));

            alle[1].lkor_punkte = -50;
            mapper.Speichere(_Parameter, alle[1]);
            // Changing −30 to −50 gives 100 − 50 = 50.
            Assert.Equal(50, mapper.HoleTreuepunkteFuer(_Parameter, 10).BestehendePunkte);
            mapper.Loesche(_Parameter, alle[0]);
            // Removing the +100 booking leaves only −50.
            Assert.Equal(-50, mapper.HoleTreuepunkteFuer(_Parameter, 10).BestehendePunkte);
        }
    }
}

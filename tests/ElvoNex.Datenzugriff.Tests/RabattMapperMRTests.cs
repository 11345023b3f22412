/*
 * Exercises the mappers for discount heads (Prak) and their positions (Prap) and for the
 * article-level discount tables Rabk, Rabf and Rabm against a freshly reset test database. Each
 * test inserts records marked ElementStatus.Neu, reads them back through filters or full lists,
 * then updates and deletes them and asserts on what remains. The third test drives
 * RabattPositionsMapper.SpeichereRabatte, which is expected to return the key of a discount head
 * whose positions equal the given list, or to create a new head when none matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Rabattköpfe und -positionen (prak, prap) und die Rabatte am Artikel (rabk, rabf, rabm).
    /// </summary>
    public class RabattMapperMRTests
    {
        /// <summary>
        /// Shared connection and client parameters, passed to every mapper call in this class.
        /// </summary>
        private static readonly ServerParameter _P = TestDatenbank.Parameter;

        [Fact]
        public void Prak_und_Prap_pflegen_Positionen_sortiert_nach_Filter()
        {
            TestDatenbank.Neue();
            var prak = new PrakMapper();
            prak.Speichere(_P, new Prak { prak_key_prak = 1, prak_bez = "Staffel", prak_editor = 7, prak_editdat = new DateTime(2026, 1, 2), Status = ElementStatus.Neu });
            prak.Speichere(_P, new Prak { prak_key_prak = 2, prak_bez = "Aktion", prak_editdat = new DateTime(2026, 1, 3), Status = ElementStatus.Neu });
            Prak aktion = prak.HoleAlleFuerFilter(_P, TestDatenbank.Filter("prak_key_prak", 2)).Single();
            Assert.Equal("Aktion", aktion.prak_bez);
            aktion.prak_bez = "Sommeraktion";
            // The read-back record is saved without setting Status to Geaendert, yet the next
            // assertion expects the new name and exactly two heads, so this resave updates in
            // place instead of inserting.
            prak.Speichere(_P, aktion);
            Assert.Equal(new[] { "Staffel", "Sommeraktion" }, prak.HoleKurzliste(_P).OrderBy(k => k.prak_key_prak).Select(k => k.prak_bez));

            var prap = new PrapMapper();
            // Head 1's positions are inserted out of order (2 before 1), so the filtered read
            // below must sort by prap_posnr; position 2 is additive, and only head 1 gets
            // prap_aktiv true while head 2 keeps null.
            foreach (var (key, pos, rabatt) in new[] { (1, 2, 5m), (1, 1, 10m), (2, 1, 3m) })
            {
                prap.Speichere(_P, new Prap { prap_key_prak = key, prap_posnr = (byte)pos, prap_bez = "Pos " + pos, prap_rabatt = rabatt, prap_additiv = pos == 2, prap_aktiv = key == 1 ? true : (bool?)null, Status = ElementStatus.Neu });
            }
            List<Prap> staffel = prap.HoleAlleFuerFilter(_P, TestDatenbank.Filter("prap_key_prak", 1)).ToList();
            Assert.Equal(new[] { (byte)1, (byte)2 }, staffel.Select(p => p.prap_posnr));
            Assert.Equal((10m, false, (bool?)true), (staffel[0].prap_rabatt, staffel[0].prap_additiv, staffel[0].prap_aktiv));
            // A null prap_aktiv must come back as null, not as false.
            Assert.Null(prap.HoleAlle(_P).Single(p => p.prap_key_prak == 2).prap_aktiv);

            staffel[1].prap_rabatt = 7.5m;
            prap.Speichere(_P, staffel[1]);
            // staffel[0] is position 1, so after this delete only position 2, now with 7.5,
            // remains under head 1.
            prap.Loesche(_P, staffel[0]);
            Assert.Equal(7.5m, prap.HoleAlleFuerFilter(_P, TestDatenbank.Filter("prap_key_prak", 1)).Single().prap_rabatt);

            // Positions go before their head; afterwards only head 2 and its single position
            // remain, checked together as a key pair.
            prap.LoescheFuerFilter(_P, TestDatenbank.Filter("prap_key_prak", 1));
            prak.LoescheFuerFilter(_P, TestDatenbank.Filter("prak_key_prak", 1));
            Assert.Equal((2, 2), (prap.HoleAlle(_P).Single().prap_key_prak, prak.HoleAlle(_P).Single().prak_key_prak));
        }

        [Fact]
        public void Rabk_Rabf_Rabm_pflegen()
        {
            TestDatenbank.Neue();
            var rabk = new RabkMapper();
            rabk.Speichere(_P, new Rabk { rabk_mandant = 1, rabk_typ = "A", rabk_key_aaus = 1, rabk_key_rabk = 10, Status = ElementStatus.Neu });
            rabk.Speichere(_P, new Rabk { rabk_mandant = 1, rabk_typ = "W", rabk_key_aaus = 0, rabk_key_rabk = 20, Status = ElementStatus.Neu });
            // Blank type and no rabk_key_aaus: this save is expected to fail with an error, so
            // only the A and W heads get stored.
            rabk.Speichere(_P, new Rabk { rabk_mandant = 1, rabk_typ = " ", rabk_key_rabk = 30, Status = ElementStatus.Neu });
            Assert.True(rabk.AktuelleFehlermeldungen.HatFehler());
            Rabk artikel = rabk.HoleAlleFuerFilter(_P, TestDatenbank.Filter("rabk_typ", "A")).Single();
            Assert.Equal(((byte)1, 10), (artikel.rabk_key_aaus, artikel.rabk_key_rabk));
            // Resaving a valid record clears AktuelleFehlermeldungen, so the error state reflects
            // only the latest save.
            rabk.Speichere(_P, artikel);
            Assert.False(rabk.AktuelleFehlermeldungen.HatFehler());
            rabk.Loesche(_P, artikel);
            Assert.Equal(20, rabk.HoleAlle(_P).Single().rabk_key_rabk);

            var rabf = new RabfMapper();
            rabf.Speichere(_P, new Rabf { rabf_mandant = 1, rabf_typ = "A", rabf_key_aaus = 1, rabf_key_rabk = 10, rabf_posnr = 1, rabf_bez = "Fest", rabf_rabatt = 4m, rabf_additiv = true, rabf_aktiv = true, Status = ElementStatus.Neu });
            // rabf_additiv and rabf_aktiv are left unset and read back as false and null
            // respectively.
            rabf.Speichere(_P, new Rabf { rabf_mandant = 1, rabf_typ = "A", rabf_key_aaus = 1, rabf_key_rabk = 10, rabf_posnr = 2, rabf_bez = "Zusatz", rabf_rabatt = 1m, Status = ElementStatus.Neu });
            Rabf zusatz = rabf.HoleAlleFuerFilter(_P, TestDatenbank.Filter("rabf_posnr", (byte)2)).Single();
            Assert.Equal(("Zusatz", 1m, false, (bool?)null), (zusatz.rabf_bez, zusatz.rabf_rabatt, zusatz.rabf_additiv, zusatz.rabf_aktiv));
            zusatz.rabf_rabatt = 2.5m;
            zusatz.rabf_aktiv = false;
            rabf.Speichere(_P, zusatz);
            // Only Zusatz remains; its explicit false for rabf_aktiv must be kept apart from null.
            rabf.Loesche(_P, rabf.HoleAlle(_P).Single(r => r.rabf_posnr == 1));
            Rabf rest = rabf.HoleAlle(_P).Single();
            Assert.Equal((2.5m, (bool?)false), (rest.rabf_rabatt, rest.rabf_aktiv));
            // An empty filter list deletes every Rabf row.
            rabf.LoescheFuerFilter(_P, new List<Filterkriterium>());
            Assert.Empty(rabf.HoleAlle(_P));

            var rabm = new RabmMapper();
            rabm.Speichere(_P, new Rabm { rabm_mandant = 1, rabm_typ = "A", rabm_key_aaus = 1, rabm_key_rabk = 10, rabm_posnr = 1, rabm_abmenge = 10m, rabm_rabatt = 3m, rabm_aktiv = true, Status = ElementStatus.Neu });
            rabm.Speichere(_P, new Rabm { rabm_mandant = 1, rabm_typ = "A", rabm_key_aaus = 1, rabm_key_rabk = 10, rabm_posnr = 2, rabm_abmenge = 50m, rabm_rabatt = 6m, Status = ElementStatus.Neu });
            Rabm ab50 = rabm.HoleAlleFuerFilter(_P, TestDatenbank.Filter("rabm_abmenge", 50m)).Single();
            ab50.rabm_rabatt = 8m;
            rabm.Speichere(_P, ab50);
            // An item from HoleKurzliste goes straight to Loesche, so the short list carries
            // enough key data for a delete.
            rabm.Loesche(_P, rabm.HoleKurzliste(_P).Single(r => r.rabm_posnr == 1));
            Rabm rabmRest = rabm.HoleAlle(_P).Single();
            Assert.Equal(((byte)2, 50m, 8m, (bool?)null), (rabmRest.rabm_posnr, rabmRest.rabm_abmenge, rabmRest.rabm_rabatt, rabmRest.rabm_aktiv));
        }
            /// <summary>
            /// Head 4 already holds exactly the positions liste() builds, so the first call must
            /// find it; each later list differs in one field and needs its own head, which is
            /// reused on repeat.
            /// </summary>
            [Fact]
        public void RabattPositionen_finden_vorhandenen_Rabattkopf_oder_legen_neuen_an()
        {
            TestDatenbank.Neue();
            var prap = new PrapMapper();
            new PrakMapper().Speichere(_P, new Prak { prak_key_prak = 4, prak_bez = "Staffel", prak_editdat = new DateTime(2026, 1, 2), Status = ElementStatus.Neu });
            prap.Speichere(_P, new Prap { prap_key_prak = 4, prap_posnr = 1, prap_bez = "Grund", prap_rabatt = 5m, prap_additiv = false, prap_aktiv = true, Status = ElementStatus.Neu });
            prap.Speichere(_P, new Prap { prap_key_prak = 4, prap_posnr = 2, prap_bez = "Zusatz", prap_rabatt = 2.5m, prap_additiv = true, prap_aktiv = true, Status = ElementStatus.Neu });
            var mapper = new RabattPositionsMapper();
            // Builds a fresh key-less list on each call, so edits to one copy (anders, ohneAktiv)
            // never reach another.
            Func<List<Prap>> liste = () => new List<Prap>
            {
                new Prap { prap_posnr = 1, prap_bez = "Grund", prap_rabatt = 5m, prap_additiv = false, prap_aktiv = true },
                new Prap { prap_posnr = 2, prap_bez = "Zusatz", prap_rabatt = 2.5m, prap_additiv = true, prap_aktiv = true }
            };

            Assert.Equal(4, mapper.SpeichereRabatte(_P, liste()));
            Assert.Single(new PrakMapper().HoleAlle(_P));

            List<Prap> anders = liste();
            anders[1].prap_rabatt = 3m;
            // Raising position 2 from 2.5 to 3 matches no head, so head 5 is expected, created
            // with an empty name and editor 0, with both positions stored under it in posnr order.
            Assert.Equal(5, mapper.SpeichereRabatte(_P, anders));
            Prak neu = new PrakMapper().HoleAlleFuerFilter(_P, TestDatenbank.Filter("prak_key_prak", 5)).Single();
            Assert.Equal(("", (short)0), (neu.prak_bez, neu.prak_editor));
            Assert.Equal(new[] { ((byte)1, 5m), ((byte)2, 3m) }, prap.HoleAlleFuerFilter(_P, TestDatenbank.Filter("prap_key_prak", 5)).Select(p => (p.prap_posnr, p.prap_rabatt)));

            // Repeating a list reuses the head it produced: anders maps to 5 again, the original
            // list to 4, leaving two heads.
            Assert.Equal(5, mapper.SpeichereRabatte(_P, anders));
            Assert.Equal(4, mapper.SpeichereRabatte(_P, liste()));
            Assert.Equal(2, new PrakMapper().HoleAlle(_P).Count);

            List<Prap> ohneAktiv = liste();
            ohneAktiv.ForEach(p => p.prap_aktiv = null);
            // prap_aktiv takes part in the comparison: all-null positions get head 6, and the
            // repeated call finds that head instead of adding another.
            Assert.Equal(6, mapper.SpeichereRabatte(_P, ohneAktiv));
            Assert.Equal(6, mapper.SpeichereRabatte(_P, ohneAktiv));
        }
    }
}

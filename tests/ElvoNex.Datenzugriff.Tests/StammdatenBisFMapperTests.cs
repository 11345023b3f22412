/*
 * Integration tests for the stammdata mappers Bute, Furn, Fobe, Bero, Bldi, Einstellung, Diku,
 * Etgr, Easy and Fein, run against the test database. Each test calls TestDatenbank.Neue first and
 * then saves rows through the mapper, reads them back with HoleAlle, HoleKurzliste,
 * HoleAlleFuerFilter or special reads, changes and deletes them, and checks the result by reading
 * again. Filters are built with Filterkriterium.FilterkriteriumFuer using column names and values.
 * Rejected input is detected through AktuelleFehlermeldungen rather than exceptions, except for
 * the Einstellung delete, which must throw. TestDatenbank.Fuehre and TestDatenbank.Wert run raw
 * SQL where a test needs rows or counts outside a mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Weitere Stammdaten-Mapper B–F: Bute, Furn, Fobe, Bero, Bldi, Einstellung, Diku, Etgr, Easy, Fein.
    /// </summary>
    public class StammdatenBisFMapperTests
    {
        /// <summary>
        /// Expression-bodied, so TestDatenbank.Parameter is read again on each use instead of once
        /// per class.
        /// </summary>
        private static ServerParameter P => TestDatenbank.Parameter;

        [Fact]
        public void Bute_pflegen_filtern_und_fuer_Filter_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new ButeMapper();
            mapper.Speichere(P, new Bute { bute_mandant = 1, bute_bute = "A", bute_bez = "Anfang", bute_editor = 4, bute_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Bute { bute_mandant = 1, bute_bute = "B", bute_bez = "Bestand", bute_editdat = DateTime.Today, Status = ElementStatus.Neu });
            // Same code "A" under mandant 2; the Single call below finds one "A" and the short
            // list counts 2, so reads return mandant 1 rows only.
            mapper.Speichere(P, new Bute { bute_mandant = 2, bute_bute = "A", bute_bez = "fremd", bute_editdat = DateTime.Today, Status = ElementStatus.Neu });

            Bute a = mapper.HoleAlle(P).Single(b => b.bute_bute == "A");
            Assert.Equal(("Anfang", (short)4), (a.bute_bez, a.bute_editor));
            Assert.Equal(2, mapper.HoleKurzliste(P).Count);
            a.bute_bez = "Anfangsbestand";
            mapper.Speichere(P, a);
            // Like with "Anf%" matches the changed description "Anfangsbestand" but not "Bestand".
            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "bute_bez", "Anf%") };
            Assert.Equal("A", mapper.HoleAlleFuerFilter(P, filter).Single().bute_bute);

            // Deletes by the same filter, which leaves only "Bestand" for mandant 1.
            mapper.LoescheFuerFilter(P, filter);
            Assert.Equal(new[] { "Bestand" }, mapper.HoleAlle(P).Select(b => b.bute_bez));
            mapper.Loesche(P, mapper.HoleAlle(P).Single());
            Assert.Empty(mapper.HoleAlle(P));
            // Raw SQL confirms that the mandant 2 row survived both the filtered and the single
            // delete.
            Assert.Equal(1, TestDatenbank.Wert("SELECT COUNT(*) FROM dbo.bute WHERE bute_mandant = 2"));
        }

        [Fact]
        public void Furnituren_pflegen_mit_optionalen_Feldern()
        {
            TestDatenbank.Neue();
            var mapper = new FurnMapper();
            // The first Furn sets every optional field; the second leaves them unset so the
            // defaults can be checked after reading back.
            mapper.Speichere(P, new Furn { furn_mandant = 1, furn_furnitur = 1, furn_bez = "Reißverschluss", furn_key_mwkz = 2, furn_praemie = "P1", furn_praedat = new DateTime(2026, 4, 1), furn_service = true, furn_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Furn { furn_mandant = 1, furn_furnitur = 2, furn_bez = "Knopf", furn_editdat = DateTime.Today, Status = ElementStatus.Neu });

            var alle = mapper.HoleAlle(P).OrderBy(f => f.furn_furnitur).ToList();
            Assert.Equal(((short?)2, "P1", (DateTime?)new DateTime(2026, 4, 1), true), (alle[0].furn_key_mwkz, alle[0].furn_praemie, alle[0].furn_praedat, alle[0].furn_service));
            // Unset optional fields read back as null for furn_key_mwkz and furn_praedat and as
            // false for furn_service.
            Assert.Equal(((short?)null, (DateTime?)null, false), (alle[1].furn_key_mwkz, alle[1].furn_praedat, alle[1].furn_service));

            alle[1].furn_key_mwkz = 1;
            alle[1].furn_service = true;
            mapper.Speichere(P, alle[1]);
            mapper.Loesche(P, alle[0]);
            Furn knopf = mapper.HoleAlle(P).Single();
            Assert.Equal(("Knopf", (short?)1, true), (knopf.furn_bez, knopf.furn_key_mwkz, knopf.furn_service));
            // An empty filter list deletes every row this mapper still reads, so the short list is
            // empty afterwards.
            mapper.LoescheFuerFilter(P, new List<Filterkriterium>());
            Assert.Empty(mapper.HoleKurzliste(P));
        }

        [Fact]
        public void Formularberechtigungen_speichern_eindeutig_lesen_und_fuer_Filter_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new FobeMapper();
            foreach (int rolle in new[] { 1, 2 })
            {
                // Two rows share form "Kunde" and permission "Lesen" and differ only in role 1 and
                // 2.
                mapper.Speichere(P, new Fobe { fobe_mandant = 1, fobe_key_formular = "Kunde", fobe_key_berechtigung = "Lesen", fobe_key_bero = rolle, fobe_editor = 7, fobe_edidat = DateTime.Today, Status = ElementStatus.Neu });
            }
            mapper.Speichere(P, new Fobe { fobe_mandant = 1, fobe_key_formular = "Artikel", fobe_key_berechtigung = "Schreiben", fobe_key_bero = 2, fobe_edidat = DateTime.Today, Status = ElementStatus.Neu });

            Assert.Equal(3, mapper.HoleAlle(P).Count);
            var eindeutig = mapper.HoleDistinct(P, new List<Filterkriterium>()).OrderBy(f => f.fobe_key_formular).ToList();
            // HoleDistinct yields one entry per form and permission pair: the three rows collapse
            // to two, each with fobe_key_bero 0.
            Assert.Equal(new[] { ("Artikel", "Schreiben", 0), ("Kunde", "Lesen", 0) }, eindeutig.Select(f => (f.fobe_key_formular, f.fobe_key_berechtigung, f.fobe_key_bero)));
            var rolle2 = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "fobe_key_bero", 2) };
            // Role 2 appears in one "Kunde" row and in the "Artikel" row, so the filter yields 2.
            Assert.Equal(2, mapper.HoleAlleFuerFilter(P, rolle2).Count);

            mapper.LoescheFuerFilter(P, rolle2);
            Fobe rest = mapper.HoleAlle(P).Single();
            // After deleting role 2 by filter only the "Kunde" row for role 1 is left.
            Assert.Equal(("Kunde", 1), (rest.fobe_key_formular, rest.fobe_key_bero));
        }

        [Fact]
        public void Benutzerrollen_pflegen_und_ueber_Zuordnungen_lesen()
        {
            TestDatenbank.Neue();
            var mapper = new BeroMapper();
            // False on the fresh database; becomes true once Bero rows have been saved.
            Assert.False(mapper.SindRollenDefiniert(P));
            mapper.Speichere(P, new Bero { bero_mandant = 1, bero_key_bero = 1, bero_bez = "Kasse", bero_ist_standard = true, bero_darf_alles = true, bero_editor = 7, bero_edidat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Bero { bero_mandant = 1, bero_key_bero = 2, bero_bez = "Einkauf", bero_darf_merkmale_bearbeiten = true, bero_edidat = DateTime.Today, Status = ElementStatus.Neu });
            // Links role 2 to users 11 and 12 through the robe table, which
            // HoleAlleRollenFuerFilter reads below.
            TestDatenbank.Fuehre("INSERT dbo.robe (robe_key_bero, robe_mandant, robe_userid) VALUES (2, 1, 11), (2, 1, 12)");

            Assert.True(mapper.SindRollenDefiniert(P));
            Bero kasse = mapper.HoleAlle(P).Single(b => b.bero_key_bero == 1);
            // bero_darf_alles was set to true but must read back as false, so this flag does not
            // round-trip through Speichere and HoleAlle.
            Assert.Equal(("Kasse", true, false), (kasse.bero_bez, kasse.bero_ist_standard, kasse.bero_darf_alles));
            // The filter names the robe column robe_userid, so the role read resolves roles
            // through their user assignments; user 12 has only "Einkauf".
            var zugeordnet = mapper.HoleAlleRollenFuerFilter(P, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "robe_userid", 12) });
            Assert.Equal(("Einkauf", true), (zugeordnet.Single().bero_bez, zugeordnet.Single().bero_darf_merkmale_bearbeiten));

            kasse.bero_bez = "Kassierer";
            kasse.bero_darf_merkmale_bearbeiten = true;
            // Status is set to Geaendert before saving this change.
            kasse.Status = ElementStatus.Geaendert;
            mapper.Speichere(P, kasse);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(b => b.bero_key_bero == 2));
            Bero rest = mapper.HoleAlle(P).Single();
            Assert.Equal(("Kassierer", true), (rest.bero_bez, rest.bero_darf_merkmale_bearbeiten));
        }

        [Fact]
        public void Zuordnungen_Diagrammkurve_pflegen()
        {
            TestDatenbank.Neue();
            var mapper = new BldiMapper();
            // Three assignments with curve 5 twice and curve 6 once, used by the filter steps
            // below.
            mapper.Speichere(P, new Bldi { bldi_mandant = 1, bldi_key_diku = 5, bldi_key_blgk = 1, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Bldi { bldi_mandant = 1, bldi_key_diku = 5, bldi_key_blgk = 2, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Bldi { bldi_mandant = 1, bldi_key_diku = 6, bldi_key_blgk = 1, Status = ElementStatus.Neu });

            var alle = mapper.HoleAlle(P);
            Assert.Equal(new[] { (5, 1), (5, 2), (6, 1) }, alle.Select(b => (b.bldi_key_diku, b.bldi_key_blgk)).OrderBy(b => b));
            Assert.Equal(3, mapper.HoleKurzliste(P).Count);
            // Saving an unchanged row read back from the database must not report an error.
            mapper.Speichere(P, alle[0]);
            Assert.False(mapper.AktuelleFehlermeldungen.HatFehler());
            mapper.Loesche(P, alle.Single(b => b.bldi_key_diku == 6));
            var kurve5 = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "bldi_key_diku", 5) };
            // After deleting the curve 6 row both curve 5 rows remain for the filter.
            Assert.Equal(2, mapper.HoleAlleFuerFilter(P, kurve5).Count);

            mapper.LoescheFuerFilter(P, kurve5);
            Assert.Empty(mapper.HoleAlle(P));
        }

        [Fact]
        public void Einstellungen_der_Sichtbarkeit_speichern_und_aendern()
        {
            TestDatenbank.Neue();
            var mapper = new EinstellungMapper();
            mapper.Speichere(P, new Einstellung { einst_mandant = 1, einst_editor = 7, einst_bez = "Kunden", einst_control = "Spalte Name", einst_ist_sichtbar = true, Status = ElementStatus.Neu });
            // Same form and control for editors 7 and 8, so each editor keeps his own visibility
            // entry.
            mapper.Speichere(P, new Einstellung { einst_mandant = 1, einst_editor = 8, einst_bez = "Kunden", einst_control = "Spalte Name", einst_ist_sichtbar = false, Status = ElementStatus.Neu });

            Einstellung von7 = mapper.HoleAlle(P).Single(e => e.einst_editor == 7);
            Assert.Equal(("Kunden", "Spalte Name", true), (von7.einst_bez, von7.einst_control, von7.einst_ist_sichtbar));
            von7.einst_ist_sichtbar = false;
            mapper.Speichere(P, von7);

            // Editor 8 saved false already, so after changing editor 7 every row reads false.
            Assert.All(mapper.HoleAlle(P), e => Assert.False(e.einst_ist_sichtbar));
            // Deleting an Einstellung is refused with NotSupportedException instead of an error
            // message.
            Assert.Throws<NotSupportedException>(() => mapper.Loesche(P, von7));
            // A description of only a blank is refused, and the count below stays at 2.
            mapper.Speichere(P, new Einstellung { einst_mandant = 1, einst_editor = 7, einst_bez = " ", einst_control = "x", Status = ElementStatus.Neu });
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());
            Assert.Equal(2, mapper.HoleAlle(P).Count);
        }

        [Fact]
        public void Dispositionskunden_pflegen_und_fuer_Filter_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new DikuMapper();
            mapper.Speichere(P, new Diku { diku_mandant = 1, diku_key_diku = 1, diku_bestnr = 500, diku_key_agru = 77, diku_key_aaus = 2, diku_pos_ref = 3, diku_key_kund = 900, diku_ansart = 4, diku_key_kdap = 12, diku_menge = 6, diku_bemerkung = "Abholung", diku_lfdnr = 1, diku_key_fili = 10, diku_anlagedatum = new DateTime(2026, 3, 2), diku_editdat = DateTime.Today, diku_editor = 7, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Diku { diku_mandant = 1, diku_key_diku = 2, diku_bestnr = 501, diku_key_kund = 901, diku_menge = 1, diku_anlagedatum = DateTime.Today, diku_editdat = DateTime.Today, Status = ElementStatus.Neu });

            Diku erster = mapper.HoleAlle(P).Single(d => d.diku_key_diku == 1);
            // Checks each saved field, with tuple element types matching the mapped property types
            // such as byte, short and int?.
            Assert.Equal((500, 77, (byte)2, (byte)3, 900, (short)4, (int?)12, 6, "Abholung", 10, new DateTime(2026, 3, 2)), (erster.diku_bestnr, erster.diku_key_agru, erster.diku_key_aaus, erster.diku_pos_ref, erster.diku_key_kund, erster.diku_ansart, erster.diku_key_kdap, erster.diku_menge, erster.diku_bemerkung, erster.diku_key_fili, erster.diku_anlagedatum));
            // diku_key_kdap was left unset for the second row and reads back as null.
            Assert.Null(mapper.HoleAlle(P).Single(d => d.diku_key_diku == 2).diku_key_kdap);

            erster.diku_menge = 8;
            mapper.Speichere(P, erster);
            Assert.Equal(8, mapper.HoleAlle(P).Single(d => d.diku_key_diku == 1).diku_menge);
            // Deleting by customer 901 removes only the second Diku, so one row stays in the short
            // list.
            mapper.LoescheFuerFilter(P, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "diku_key_kund", 901) });
            Assert.Single(mapper.HoleKurzliste(P));
            mapper.Loesche(P, erster);
            Assert.Empty(mapper.HoleAlle(P));
        }

        [Fact]
        public void Etikettengroessen_pflegen_und_Eintrag_pruefen()
        {
            TestDatenbank.Neue();
            var mapper = new EtgrMapper();
            // etgr_key_etgr is not set; the assertion below expects the two rows to read back with
            // different keys.
            mapper.Speichere(P, new Etgr { etgr_mandant = 1, etgr_kategorie = "Schuhe", etgr_bez = "Klein", etgr_lfdnr = 1, etgr_groesse = "30x20", etgr_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Etgr { etgr_mandant = 1, etgr_kategorie = "Schuhe", etgr_bez = "Gross", etgr_lfdnr = 2, etgr_groesse = "60x40", etgr_editdat = DateTime.Today, Status = ElementStatus.Neu });

            Assert.True(mapper.PruefeObEtgrEintragExistiert(P, "Schuhe", "Gross"));
            // The check needs both category and description to match: "Gross" under "Textil" is
            // not found.
            Assert.False(mapper.PruefeObEtgrEintragExistiert(P, "Textil", "Gross"));
            var alle = mapper.HoleAlle(P).OrderBy(e => e.etgr_lfdnr).ToList();
            Assert.Equal(new[] { ("Klein", "30x20"), ("Gross", "60x40") }, alle.Select(e => (e.etgr_bez, e.etgr_groesse)));
            Assert.NotEqual(alle[0].etgr_key_etgr, alle[1].etgr_key_etgr);

            alle[1].etgr_groesse = "70x50";
            mapper.Speichere(P, alle[1]);
            mapper.Loesche(P, alle[0]);
            Etgr rest = mapper.HoleAlle(P).Single();
            Assert.Equal(("Gross", "70x50"), (rest.etgr_bez, rest.etgr_groesse));
            // Once "Klein" is deleted the existence check for it is false.
            Assert.False(mapper.PruefeObEtgrEintragExistiert(P, "Schuhe", "Klein"));
        }

        [Fact]
        public void Easy_Vorgaben_pflegen()
        {
            TestDatenbank.Neue();
            var mapper = new EasyMapper();
            mapper.Speichere(P, new Easy { easy_mandant = 1, easy_key_easy = 1, easy_bezeichnung = "Damen", easy_warengrp = "100", anteil_standardware_prozent = 60, bestand_aenderung_prozent = -5, vororder_limit_prozent = 80, sortiment_groesse = 12, easy_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Easy { easy_mandant = 1, easy_key_easy = 2, easy_bezeichnung = "Herren", easy_warengrp = "200", easy_editdat = DateTime.Today, Status = ElementStatus.Neu });

            Easy damen = mapper.HoleAlle(P).Single(e => e.easy_key_easy == 1);
            // Percent fields come back as short, including the negative bestand_aenderung_prozent
            // of -5.
            Assert.Equal(("100", (short)60, (short)-5, (short)80, (short)12), (damen.easy_warengrp, damen.anteil_standardware_prozent, damen.bestand_aenderung_prozent, damen.vororder_limit_prozent, damen.sortiment_groesse));
            damen.vororder_limit_prozent = 90;
            mapper.Speichere(P, damen);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(e => e.easy_key_easy == 2));

            Assert.Single(mapper.HoleKurzliste(P));
            Assert.Equal((short)90, mapper.HoleAlle(P).Single().vororder_limit_prozent);
            // An empty easy_bezeichnung is refused and nothing is stored, so one Easy remains.
            mapper.Speichere(P, new Easy { easy_mandant = 1, easy_key_easy = 3, easy_bezeichnung = "", Status = ElementStatus.Neu });
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());
            Assert.Single(mapper.HoleAlle(P));
        }

        [Fact]
        public void Filtereingaben_je_Listentyp_pflegen()
        {
            TestDatenbank.Neue();
            var mapper = new FeinMapper();
            mapper.Speichere(P, new Fein { fein_mandant = 1, fein_key_fein = "agru_bez", fein_listentyp = "Artikel", fein_kategorie = "Stamm", fein_reihenfolge = 1, fein_controltyp = "Text", fein_datentyp = "string", fein_aktiv = true, fein_operator = "Like", fein_resourcekey = "Bezeichnung", fein_editdat = DateTime.Today, Status = ElementStatus.Neu });
            // Same fein_key_fein "agru_bez" under a second list type; both rows are stored and
            // told apart by fein_listentyp.
            mapper.Speichere(P, new Fein { fein_mandant = 1, fein_key_fein = "agru_bez", fein_listentyp = "Kunde", fein_reihenfolge = 4, fein_editdat = DateTime.Today, Status = ElementStatus.Neu });

            Fein artikel = mapper.HoleAlle(P).Single(f => f.fein_listentyp == "Artikel");
            Assert.Equal(("Stamm", 1, "Text", "string", true, "Like", "Bezeichnung"), (artikel.fein_kategorie, artikel.fein_reihenfolge, artikel.fein_controltyp, artikel.fein_datentyp, artikel.fein_aktiv, artikel.fein_operator, artikel.fein_resourcekey));
            artikel.fein_aktiv = false;
            mapper.Speichere(P, artikel);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(f => f.fein_listentyp == "Kunde"));
            Assert.False(mapper.HoleAlle(P).Single().fein_aktiv);

            // A list type of only a blank is refused, leaving the short list at one entry.
            mapper.Speichere(P, new Fein { fein_mandant = 1, fein_key_fein = "x", fein_listentyp = " ", Status = ElementStatus.Neu });
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());
            Assert.Single(mapper.HoleKurzliste(P));
        }
    }
}

/*
 * Checks the mandant, VAT key, VAT rate, bonus, NOS property, reference number, role-user and
 * multi-select report mappers against the test database. Most tests save rows, read them back
 * whole, filtered or as a short list, then change and delete them. Several insert a row for a
 * second mandant to show that the mapper reads only the mandant of the parameters. The VAT rate
 * test shows how a rate is chosen by land, key, valid-from day and the land of the mandant, and
 * raw SQL through TestDatenbank confirms what the mappers left in the tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Mandant, Mehrwertsteuer, Prämien, NOS-Eigenschaften, Referenznummern und Rollen-Benutzer.
    /// </summary>
    public class StammdatenMRTests
    {
        /// <summary>
        /// Static readonly, so TestDatenbank.Parameter is read once when the class is initialised,
        /// and every test uses that value.
        /// </summary>
        private static readonly ServerParameter _P = TestDatenbank.Parameter;

        [Fact]
        public void Mand_speichern_Bezeichnung_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new MandMapper();
            // Two mandants are stored, but reads through the mapper are expected to see only
            // mandant 1.
            mapper.Speichere(_P, new Mand { mand_mandant = 1, mand_kurz = "Haupt", mand_gebe = 3, Status = ElementStatus.Neu });
            mapper.Speichere(_P, new Mand { mand_mandant = 2, mand_kurz = "Zweit", Status = ElementStatus.Neu });

            // Single() succeeds only because the mandant 2 row is not returned.
            Mand gelesen = mapper.HoleAlle(_P).Single();
            Assert.Equal(((byte)1, "Haupt", (byte)3), (gelesen.mand_mandant, gelesen.mand_kurz, gelesen.mand_gebe));
            Assert.Single(mapper.HoleKurzliste(_P));

            // Changes only the short name of the current mandant.
            mapper.SpeichereMandantenbezeichnung(_P, "Neu");
            Assert.Equal("Neu", mapper.HoleAlle(_P).Single().mand_kurz);

            // gelesen still holds Haupt from before the name change, and saving the whole object
            // writes Haupt back, so the expected pair is (5, Haupt) and not (5, Neu).
            gelesen.mand_gebe = 5;
            mapper.Speichere(_P, gelesen);
            Assert.Equal(((byte)5, "Haupt"), (mapper.HoleAlle(_P).Single().mand_gebe, mapper.HoleAlle(_P).Single().mand_kurz));

            // Deleting mandant 1 empties the mapper's view, while the raw count stays at 1 because
            // of the mandant 2 row.
            mapper.Loesche(_P, gelesen);
            Assert.Empty(mapper.HoleAlle(_P));
            Assert.Equal(1, Convert.ToInt32(TestDatenbank.Wert("SELECT COUNT(*) FROM dbo.mand")));
        }

        [Fact]
        public void Mandantenbezeichnung_Datenbankfehler_wird_gemeldet()
        {
            TestDatenbank.Neue();
            // Without the mand table the name update fails inside the mapper; the test expects no
            // exception, only an entry whose text starts with Unbekannter Fehler:.
            TestDatenbank.Fuehre("DROP TABLE dbo.mand");
            var mapper = new MandMapper();
            mapper.SpeichereMandantenbezeichnung(_P, "Neu");
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());
            Assert.StartsWith("Unbekannter Fehler:", mapper.AktuelleFehlermeldungen.Fehlermeldungen.First().Fehlermeldung);
        }

        [Fact]
        public void Mwkz_speichern_lesen_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new MwkzMapper();
            mapper.Speichere(_P, new Mwkz { mwkz_mandant = 1, mwkz_key_mwkz = 1, mwkz_bez = "Voll", mwkz_mwstkz = 1, mwkz_mwst_typ = 1, mwkz_auswaehlbar = true, Status = ElementStatus.Neu });
            // mwkz_auswaehlbar is left unset here and must read back as false.
            mapper.Speichere(_P, new Mwkz { mwkz_mandant = 1, mwkz_key_mwkz = 2, mwkz_bez = "Ermäßigt", mwkz_mwstkz = 2, mwkz_mwst_typ = 2, Status = ElementStatus.Neu });

            // TestDatenbank.Filter builds a filter for one column and value; only key 2 has type
            // 2.
            Mwkz erm = mapper.HoleAlleFuerFilter(_P, TestDatenbank.Filter("mwkz_mwst_typ", (short)2)).Single();
            Assert.Equal(("Ermäßigt", (short)2, false), (erm.mwkz_bez, erm.mwkz_mwstkz, erm.mwkz_auswaehlbar));

            erm.mwkz_auswaehlbar = true;
            mapper.Speichere(_P, erm);
            // After the save, both keys are selectable.
            Assert.All(mapper.HoleAlle(_P), m => Assert.True(m.mwkz_auswaehlbar));
            Assert.Equal(2, mapper.HoleKurzliste(_P).Count);

            mapper.Loesche(_P, erm);
            Assert.Equal("Voll", mapper.HoleAlle(_P).Single().mwkz_bez);
        }

        [Fact]
        public void Mwst_nach_Land_Schluessel_und_Typ_des_Mandantenlandes()
        {
            TestDatenbank.Neue();
            // The mandant's land is D; HoleFuerMandant and HoleFuerMandantUndMwkzTyp below depend
            // on it.
            new MansMapper().Speichere(_P, new Mans { mans_mandant = 1, mans_land = "D", Status = ElementStatus.Neu });
            var mwkz = new MwkzMapper();
            // VAT keys 1 and 2 with types 1 and 2; the type lookup further down goes through these
            // rows.
            mwkz.Speichere(_P, new Mwkz { mwkz_mandant = 1, mwkz_key_mwkz = 1, mwkz_bez = "Voll", mwkz_mwst_typ = 1, Status = ElementStatus.Neu });
            mwkz.Speichere(_P, new Mwkz { mwkz_mandant = 1, mwkz_key_mwkz = 2, mwkz_bez = "Ermäßigt", mwkz_mwst_typ = 2, Status = ElementStatus.Neu });

            var mapper = new MwstMapper();
            DateTime heute = DateTime.Today;
            // Key 1 in D: 16 from five years back, 19 from one year back, 21 from one year ahead;
            // key 2 in D: 7; key 1 in A: 20.
            foreach (var (key, land, ab, proz) in new[] { (1, "D", heute.AddYears(-5), 16m), (1, "D", heute.AddYears(-1), 19m), (1, "D", heute.AddYears(1), 21m), (2, "D", heute.AddYears(-1), 7m), (1, "A", heute.AddYears(-1), 20m) })
            {
                mapper.Speichere(_P, new Mwst { mwst_mandant = 1, mwst_key_mwkz = (short)key, mwst_land = land, mwst_ab = ab, mwst_proz = proz, mwst_editor = 7, mwst_editdat = heute, mwst_datev_fibukonto = "1776", Status = ElementStatus.Neu });
            }

            // For land D the future 21 is left out, but both past rates of key 1 stay in: 7, 16,
            // 19.
            Assert.Equal(new[] { 7m, 16m, 19m }, mapper.HoleFuerLand(_P, "D").Select(m => m.mwst_proz).OrderBy(x => x));
            // Per key, only the newest rate already in force counts: 19 wins over the older 16,
            // and the future 21 is ignored.
            Assert.Equal(19m, mapper.HoleFuerLandUndKey(_P, "D", 1).mwst_proz);
            // The same key has its own rate in land A: 20.
            Assert.Equal(20m, mapper.HoleFuerLandUndKey(_P, "A", 1).mwst_proz);

            // Type 2 leads through mwkz to key 2 and the rate 7, and the result also carries the
            // type and the stored account string.
            Mwst ermaessigt = mapper.HoleFuerMandantUndMwkzTyp(_P, 2);
            Assert.Equal((7m, (short)2, "1776"), (ermaessigt.mwst_proz, ermaessigt.mwkz_mwst_typ, ermaessigt.mwst_datev_fibukonto));
            // Only the current rates of the mandant's land D are returned, 7 and 19; the A rate,
            // the older 16 and the future 21 are not.
            Assert.Equal(new[] { 7m, 19m }, mapper.HoleFuerMandant(_P).Select(m => m.mwst_proz).OrderBy(x => x));

            ermaessigt.mwst_proz = 5m;
            // Status is set to Geaendert before the read object is saved.
            ermaessigt.Status = ElementStatus.Geaendert;
            mapper.Speichere(_P, ermaessigt);
            Assert.Equal(5m, mapper.HoleFuerLandUndKey(_P, "D", 2).mwst_proz);

            mapper.Loesche(_P, ermaessigt);
            // Once the only key-2 rate is deleted, the lookup returns null instead of throwing.
            Assert.Null(mapper.HoleFuerLandUndKey(_P, "D", 2));
            // HoleAlle is not limited by date or land: five rows minus the deleted one.
            Assert.Equal(4, mapper.HoleAlle(_P).Count);
        }

        [Fact]
        public void Prae_Noei_Refn_speichern_lesen_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var prae = new PraeMapper();
            prae.Speichere(_P, new Prae { prae_mandant = 1, prae_praemie = "P1", prae_bez = "Sommer", prae_ab = new DateTime(2026, 6, 1), prae_bis = new DateTime(2026, 8, 31), prae_praeber = 2, prae_mg_um = 1, prae_redu = 3, prae_editor = 7, prae_editdat = new DateTime(2026, 5, 1), Status = ElementStatus.Neu });
            // P2 has no end date, which must come back as null.
            prae.Speichere(_P, new Prae { prae_mandant = 1, prae_praemie = "P2", prae_bez = "Winter", prae_ab = new DateTime(2026, 12, 1), Status = ElementStatus.Neu });
            Prae sommer = prae.HoleAlleFuerFilter(_P, TestDatenbank.Filter("prae_praemie", "P1")).Single();
            Assert.Equal(("Sommer", (DateTime?)new DateTime(2026, 8, 31), (byte)2, (byte)1, (byte)3), (sommer.prae_bez, sommer.prae_bis, sommer.prae_praeber, sommer.prae_mg_um, sommer.prae_redu));
            Assert.Null(prae.HoleAlle(_P).Single(x => x.prae_praemie == "P2").prae_bis);
            sommer.prae_bez = "Hochsommer";
            prae.Speichere(_P, sommer);
            // An object from the short list is enough to delete P2.
            prae.Loesche(_P, prae.HoleKurzliste(_P).Single(x => x.prae_praemie == "P2"));
            Assert.Equal("Hochsommer", prae.HoleAlle(_P).Single().prae_bez);

            var noei = new NoeiMapper();
            noei.Speichere(_P, new Noei { noei_mandant = 1, noei_eigenschaft = "N1", noei_bez = "Dauer", noei_editor = 7, noei_editdat = new DateTime(2026, 1, 1), Status = ElementStatus.Neu });
            noei.Speichere(_P, new Noei { noei_mandant = 1, noei_eigenschaft = "N2", noei_bez = "Saison", noei_editdat = new DateTime(2026, 1, 1), Status = ElementStatus.Neu });
            // Like with Sai% matches Saison but not Dauer.
            Noei n2 = noei.HoleAlleFuerFilter(_P, TestDatenbank.Filter("noei_bez", "Sai%", Operator.Like)).Single();
            Assert.Equal("N2", n2.noei_eigenschaft);
            n2.noei_bez = "Saisonware";
            n2.Status = ElementStatus.Geaendert;
            noei.Speichere(_P, n2);
            noei.Loesche(_P, noei.HoleAlle(_P).Single(x => x.noei_eigenschaft == "N1"));
            Assert.Single(noei.HoleKurzliste(_P));
            Assert.Equal("Saisonware", noei.HoleAlle(_P).Single().noei_bez);
            // An empty filter list deletes all remaining NOS properties.
            noei.LoescheFuerFilter(_P, new List<Filterkriterium>());
            Assert.Empty(noei.HoleAlle(_P));

            var refn = new RefnMapper();
            refn.Speichere(_P, new Refn { refn_mandant = 1, refn_typ = 3, refn_schluessel = "BON", refn_lfd_nummer = 41, Status = ElementStatus.Neu });
            refn.Speichere(_P, new Refn { refn_mandant = 1, refn_typ = 4, refn_schluessel = "LS", refn_lfd_nummer = 9, Status = ElementStatus.Neu });
            // Only the reference of type 3 matches.
            Refn bon = refn.HoleAlleFuerFilter(_P, TestDatenbank.Filter("refn_typ", (short)3)).Single();
            bon.refn_lfd_nummer = 42;
            bon.Status = ElementStatus.Geaendert;
            refn.Speichere(_P, bon);
            refn.Loesche(_P, refn.HoleAlle(_P).Single(r => r.refn_typ == 4));
            Refn rest = refn.HoleAlle(_P).Single();
            Assert.Equal(("BON", 42), (rest.refn_schluessel, rest.refn_lfd_nummer));
        }

        [Fact]
        public void Robe_Rollenzuordnung_einfuegen_und_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new RobeMapper();
            mapper.Speichere(_P, new Robe { robe_key_bero = 3, robe_mandant = 1, robe_userid = 11, Status = ElementStatus.Neu });
            mapper.Speichere(_P, new Robe { robe_key_bero = 4, robe_mandant = 1, robe_userid = 12, Status = ElementStatus.Neu });
            // The delete object carries only the role key and mandant, with the user id unset; the
            // role 3 row is still expected to go.
            mapper.Loesche(_P, new Robe { robe_key_bero = 3, robe_mandant = 1 });

            var zeile = TestDatenbank.Lies("SELECT robe_key_bero, robe_userid FROM dbo.robe").Single();
            // The raw reader returns untyped values, so they are converted before the comparison.
            Assert.Equal((4, (short)12), (Convert.ToInt32(zeile["robe_key_bero"]), Convert.ToInt16(zeile["robe_userid"])));
        }

        [Fact]
        public void MehrfachauswahlReports_mit_Benutzer_lesen_und_filtern()
        {
            TestDatenbank.Neue();
            // Users 7 and 8 supply the login text that the report mapper puts into Benutzer.
            TestDatenbank.Fuehre("INSERT INTO dbo.benu (benu_userid, benu_login) VALUES (7, 'anna'), (8, 'bert')");
            // Jobs 1 and 2 belong to mandant 1 and job 3 to mandant 2; job 2 has no message.
            TestDatenbank.Fuehre("INSERT INTO dbo.djbv (djbv_mandant, djbv_key_djbv, djbv_userid, djbv_status, djbv_eing_filterkriterien, djbv_parameter, djbv_herkunft, djbv_report_typ, djbv_report_dateiname, djbv_anlagedatum, djbv_meldung) VALUES " +
                                 "(1, 1, 7, 2, 'f1', 'p1', 'Kasse', 'PDF', 'r1.pdf', '2026-02-03 04:05:06', 'ok'), (1, 2, 8, 1, 'f2', 'p2', 'Büro', 'CSV', 'r2.csv', '2026-02-04', NULL), (2, 3, 7, 1, 'f3', 'p3', 'Kasse', 'PDF', 'r3.pdf', '2026-02-05', NULL)");
            var mapper = new MehrfachauswahlReportsMapper();

            // The test sorts by JobKey itself; two rows are expected because job 3 belongs to
            // another mandant.
            List<MehrfachauswahlReports> alle = mapper.HoleAlle(_P).OrderBy(r => r.JobKey).ToList();
            Assert.Equal(2, alle.Count);
            MehrfachauswahlReports erster = alle[0];
            // Benutzer is the user id and the login joined by a space; the other fields map
            // directly from the djbv columns, including the timestamp down to the second.
            Assert.Equal(("7 anna", (short)7, (byte)2, "f1", "p1", "Kasse", "PDF", "r1.pdf", new DateTime(2026, 2, 3, 4, 5, 6), "ok"),
                         (erster.Benutzer, erster.AnlageUserId, erster.StatusNr, erster.EingFilterkriterien, erster.FilterParameterString, erster.Herkunft, erster.ReportTyp, erster.ReportDatei, erster.Anlagedatum, erster.Meldung));

            // Filtering on user 8 yields job 2.
            MehrfachauswahlReports gefiltert = mapper.HoleAlleFuerFilter(_P, TestDatenbank.Filter("djbv_userid", (short)8)).Single();
            Assert.Equal((2, "8 bert"), (gefiltert.JobKey, gefiltert.Benutzer));
        }
    }
}

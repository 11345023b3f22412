/*
 * Each test resets the database with Neue and then fills it either with raw SQL inserts or with
 * rows saved through a mapper with status Neu. The shop test checks the columns a read pulls from
 * the branch, shop type, shipping and transfer tables. The shop-branch and transfer-stock tests
 * cover save, update, read and the delete variants, and the person test covers the name and
 * address attached to each person.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Shops, ihre Filialen (Shfv), Transferbestände (Trbe) und die Personenauswahl.
    /// </summary>
    public class StammdatenSbisZShopTests
    {
        /// <summary>
        /// A fixed timestamp, so saved editdat and last-export values can be compared exactly after
        /// the round trip.
        /// </summary>
        private static readonly DateTime _Datum = new DateTime(2026, 6, 7, 8, 9, 10);

        [Fact]
        public void Shops_mit_Filiale_Shopart_Versandart_und_Uebertragung_lesen_pflegen_und_neues_Kennzeichen()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT dbo.fili (fili_mandant, fili_key_fili, fili_fili, fili_kurz) VALUES (1, 10, 3, 'Kiel')");
            TestDatenbank.Fuehre("INSERT dbo.shar (shar_shar, shar_Bez, shar_Format) VALUES (2, 'Webshop', 'CSV')");
            TestDatenbank.Fuehre("INSERT dbo.reva (reva_mandant, reva_reva, reva_bez) VALUES (1, 'DHL', 'Paket')");
            TestDatenbank.Fuehre("INSERT dbo.edem (edem_mandant, edem_edem, edem_bez) VALUES (1, 5, 'FTP')");
            var mapper = new ShopMapper();
            // On an empty table the next shop number is expected to be 1. After numbers 1 and 2
            // are stored it is expected to be 3.
            Assert.Equal((short)1, mapper.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            // This shop refers to branch key 10, shop type 2, a shipping code and transfer 5, so a
            // read can fill the looked-up columns. The second shop sets none of them.
            mapper.Speichere(TestDatenbank.Parameter, new Shop { shop_key_shop = 1, shop_mandant = 1, shop_shop = 1, shop_bez = "Online", shop_shar = 2, shop_key_fili = 10, shop_reva = "DHL", shop_edem = 5m, shop_fv = true, shop_vkosten = 4.95m, shop_filialpreise = true, shop_kundensuche = 3, shop_editor = 7, shop_editdat = _Datum, Status = ElementStatus.Neu });
            mapper.Speichere(TestDatenbank.Parameter, new Shop { shop_key_shop = 2, shop_mandant = 1, shop_shop = 2, shop_bez = "Marktplatz", shop_editor = 7, shop_editdat = _Datum, Status = ElementStatus.Neu });

            Assert.Equal((short)3, mapper.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            Shop online = mapper.HoleAlle(TestDatenbank.Parameter).Single(s => s.shop_key_shop == 1);
            // shop_fili comes back as branch number 3 from fili_fili, not the stored key 10. The
            // other values are the descriptions and the format of the referenced rows.
            Assert.Equal(((decimal?)3m, "Kiel", "Webshop", "CSV", "Paket", "FTP"), (online.shop_fili, online.FilialeKurz, online.Shopart, online.SharFormat, online.Versandart, online.EdemUebertragung));
            Assert.Equal(((bool?)true, (decimal?)4.95m, true, (short)3), (online.shop_fv, online.shop_vkosten, online.shop_filialpreise, online.shop_kundensuche));
            Shop markt = mapper.HoleShopdaten(TestDatenbank.Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "shop_bez", "Marktplatz") }).Single();
            // Without a branch key the shop is still returned, with FilialeKurz null, so the
            // branch lookup must not filter it out.
            Assert.Equal(((short)2, (string)null), (markt.shop_shop, markt.FilialeKurz));

            // The read object is saved again with an export time. The single-row read below shows
            // that it was updated and that deleting the other shop left this one.
            markt.shop_letzter_export = _Datum;
            mapper.Speichere(TestDatenbank.Parameter, markt);
            mapper.Loesche(TestDatenbank.Parameter, online);
            Shop rest = mapper.HoleAlle(TestDatenbank.Parameter).Single();
            Assert.Equal(((short)2, (DateTime?)_Datum), (rest.shop_key_shop, rest.shop_letzter_export));
        }

        [Fact]
        public void Shopfilialen_speichern_lesen_aendern_und_fuer_einen_Shop_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new ShfvMapper();
            mapper.Speichere(TestDatenbank.Parameter, new Shfv { shfv_art = 1, shfv_rang = 1, shfv_key_fili = 10, shfv_key_shop = 1, shfv_mandant = 1, shfv_editor = 2, shfv_editdat = _Datum, Status = ElementStatus.Neu });
            mapper.Speichere(TestDatenbank.Parameter, new Shfv { shfv_art = 1, shfv_rang = 2, shfv_key_fili = 11, shfv_key_shop = 1, shfv_mandant = 1, shfv_editor = 2, shfv_editdat = _Datum, Status = ElementStatus.Neu });
            mapper.Speichere(TestDatenbank.Parameter, new Shfv { shfv_art = 2, shfv_rang = 1, shfv_key_fili = 12, shfv_key_shop = 2, shfv_mandant = 1, shfv_editor = 2, shfv_editdat = _Datum, Status = ElementStatus.Neu });

            Shfv zweite = mapper.HoleAlle(TestDatenbank.Parameter).Single(s => s.shfv_key_fili == 11);
            Assert.Equal(((byte)1, (short)2, (short)1, _Datum), (zweite.shfv_art, zweite.shfv_rang, zweite.shfv_key_shop, zweite.shfv_editdat));
            zweite.shfv_editor = 9;
            // Saving a row that was read must update it in place. A second row for branch 11 would
            // make Single throw.
            mapper.Speichere(TestDatenbank.Parameter, zweite);
            Assert.Equal((short)9, mapper.HoleAlle(TestDatenbank.Parameter).Single(s => s.shfv_key_fili == 11).shfv_editor);

            // Deleting by shop key 1 must remove both rows of that shop and report no error,
            // leaving only shop 2's branch-12 row.
            Assert.False(mapper.LoescheShopfilialenFuer(TestDatenbank.Parameter, 1).HatFehler());
            Assert.Equal(12, mapper.HoleAlle(TestDatenbank.Parameter).Single().shfv_key_fili);
            mapper.Loesche(TestDatenbank.Parameter, mapper.HoleKurzliste(TestDatenbank.Parameter).Single());
            Assert.Single(mapper.HoleAlle(TestDatenbank.Parameter));
        }

        [Fact]
        public void Transferbestaende_speichern_und_fuer_einen_Artikel_mit_Menge_lesen()
        {
            TestDatenbank.Neue();
            var mapper = new TrbeMapper();
            mapper.Speichere(TestDatenbank.Parameter, new Trbe { trbe_t_bkor_nummer = 1, trbe_key_fili_von = 10, trbe_key_fili_an = 20, trbe_pos_ref = 3, trbe_key_aaus = 1, trbe_mandant = 1, trbe_key_agru = 500, trbe_menge = 4m, trbe_buchdatum = new DateTime(2026, 1, 1), trbe_referenz = "A", Status = ElementStatus.Neu });
            mapper.Speichere(TestDatenbank.Parameter, new Trbe { trbe_t_bkor_nummer = 2, trbe_key_fili_von = 10, trbe_key_fili_an = 20, trbe_pos_ref = 3, trbe_key_aaus = 1, trbe_mandant = 1, trbe_key_agru = 500, trbe_b_bkor_nummer = 9, trbe_menge = 2m, trbe_buchdatum = new DateTime(2026, 2, 1), trbe_referenz = "B", Status = ElementStatus.Neu });
            // Booking 3 has quantity 0 and booking 4 comes from branch 11. Both otherwise match
            // the article but must not appear in its transfer stock.
            mapper.Speichere(TestDatenbank.Parameter, new Trbe { trbe_t_bkor_nummer = 3, trbe_key_fili_von = 10, trbe_key_fili_an = 20, trbe_pos_ref = 3, trbe_key_aaus = 1, trbe_mandant = 1, trbe_key_agru = 500, trbe_menge = 0m, trbe_buchdatum = new DateTime(2026, 3, 1), Status = ElementStatus.Neu });
            mapper.Speichere(TestDatenbank.Parameter, new Trbe { trbe_t_bkor_nummer = 4, trbe_key_fili_von = 11, trbe_key_fili_an = 20, trbe_pos_ref = 3, trbe_key_aaus = 1, trbe_mandant = 1, trbe_key_agru = 500, trbe_menge = 5m, trbe_buchdatum = new DateTime(2026, 3, 1), Status = ElementStatus.Neu });

            var artikel = new TsfArtikel { KeyAgru = 500, KeyAaus = 1, KeyFiliVon = 10, KeyFiliAn = 20, PosRef = 3 };
            var bestand = mapper.HoleTransferbestandFuer(TestDatenbank.Parameter, artikel);
            // Only the non-zero branch-10 bookings are expected, the later booking B ahead of A. B
            // carries document number 9 and A carries none.
            Assert.Equal(new[] { ("B", 2m, (int?)9), ("A", 4m, (int?)null) }, bestand.Select(t => (t.trbe_referenz, t.trbe_menge, t.trbe_b_bkor_nummer)));

            // A is set to 0 and saved, which drops it from the transfer stock without deleting it,
            // as the count of 3 below shows. B is deleted outright.
            bestand[1].trbe_menge = 0m;
            mapper.Speichere(TestDatenbank.Parameter, bestand[1]);
            mapper.Loesche(TestDatenbank.Parameter, bestand[0]);
            Assert.Empty(mapper.HoleTransferbestandFuer(TestDatenbank.Parameter, artikel));
            Assert.Equal(3, mapper.HoleAlle(TestDatenbank.Parameter).Count);
            // Deleting by filter removes booking 4, the only one from branch 11, leaving two rows.
            mapper.LoescheFuerFilter(TestDatenbank.Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "trbe_key_fili_von", 11) });
            Assert.Equal(2, mapper.HoleKurzliste(TestDatenbank.Parameter).Count);
        }

        [Fact]
        public void Personenauswahl_liefert_Personen_mit_Adresse_und_Anzeigenamen()
        {
            TestDatenbank.Neue();
            // The mandant 2 person must not be returned. Person keys 1 and 2 line up with address
            // keys 1 and 2.
            TestDatenbank.Fuehre("INSERT dbo.pers (pers_mandant, pers_key_pers, pers_pers, pers_kurz) VALUES (1, 1, 20, 'AM'), (1, 2, 10, 'BM'), (2, 3, 5, 'XX')");
            TestDatenbank.Fuehre("INSERT dbo.adre (adre_mandant, adre_key_adre, adre_name1, adre_name2, adre_ort, adre_email) VALUES (1, 1, 'Anna', 'Muster', 'Kiel', 'a@x.de'), (1, 2, 'Bert', NULL, 'Bonn', NULL)");
            var mapper = new StPersAuswahlMapper();

            var alle = mapper.HoleAlle(TestDatenbank.Parameter);
            // Rows come back in ascending pers_pers order (10 before 20). The display name joins
            // both name fields with a space, or is name1 alone when name2 is NULL.
            Assert.Equal(new[] { ("BM", "Bert", "Bonn"), ("AM", "Anna Muster", "Kiel") }, alle.Select(p => (p.pers_kurz, p.AnzeigeName, p.adre_ort)));
            Assert.Equal(20m, alle[1].pers_pers);
            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "adre_name1", "A%") };
            // The LIKE filter works on the joined address column, and the result carries the
            // address fields with the person.
            Assert.Equal("a@x.de", mapper.HoleSuchergebnis(TestDatenbank.Parameter, filter).Single().adre_email);
        }
    }
}

using System;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Fehlerwege der Stammdaten-Mapper S–Z: ungültige Schlüsselfelder und Datenbankfehler werden gemeldet, nichts wird geschrieben.
    /// </summary>
    public class StammdatenSbisZFehlerTests
    {
        private static void _PruefeSchluesselfehler<T>(DatenMapper<T> mapper, T element, string tabelle) where T : class, IAbbildung
        {
            mapper.Speichere(TestDatenbank.Parameter, element);
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler(), typeof(T).Name);
            Assert.Equal(0L, Convert.ToInt64(TestDatenbank.Wert("SELECT COUNT(*) FROM dbo." + tabelle)));
        }

        [Fact]
        public void Ungueltige_Schluesselfelder_werden_gemeldet_und_nicht_gespeichert()
        {
            TestDatenbank.Neue();
            _PruefeSchluesselfehler(new SpraMapper(), new Spra { spra_mandant = 1, spra_spr = " ", Status = ElementStatus.Neu }, "spra");
            _PruefeSchluesselfehler(new WaerMapper(), new Waer { waer_mandant = 0, waer_waer = "EUR", Status = ElementStatus.Neu }, "waer");
            _PruefeSchluesselfehler(new WgruMapper(), new Wgru { wgru_mandant = 1, wgru_warengrp = "", Status = ElementStatus.Neu }, "wgru");
            _PruefeSchluesselfehler(new SaisMapper(), new Sais { sais_mandant = 1, sais_key_saison = 0, Status = ElementStatus.Neu }, "sais");
            _PruefeSchluesselfehler(new TrmkMapper(), new Trmk { trmk_mandant = 1, trmk_trademark = null, Status = ElementStatus.Neu }, "trmk");
            _PruefeSchluesselfehler(new ZaarMapper(), new Zaar { zaar_mandant = 1, zaar_zahlungsart = 0, Status = ElementStatus.Neu }, "zaar");
            _PruefeSchluesselfehler(new ShopMapper(), new Shop { shop_mandant = 1, shop_key_shop = 0, Status = ElementStatus.Neu }, "shop");
            _PruefeSchluesselfehler(new ShfvMapper(), new Shfv { shfv_mandant = 1, shfv_art = 1, shfv_rang = 0, shfv_key_shop = 1, Status = ElementStatus.Neu }, "shfv");
            _PruefeSchluesselfehler(new TrbeMapper(), new Trbe { trbe_mandant = 1, trbe_key_aaus = 1, trbe_pos_ref = 0, Status = ElementStatus.Neu }, "trbe");
            _PruefeSchluesselfehler(new UsvrMapper(), new Usvr { usvr_login = "", Status = ElementStatus.Neu }, "usvr");
            _PruefeSchluesselfehler(new VereMapper(), new Vere { vere_mandant = 1, vere_verein = null, Status = ElementStatus.Neu }, "vere");
            _PruefeSchluesselfehler(new VersioniposMapper(), new Versionipos { versionipos_hauptversion = 1, versionipos_unterversion = 0, versionipos_revision = 1, Status = ElementStatus.Neu }, "versionipos");
            _PruefeSchluesselfehler(new StandardwertMapper(), new Standardwert { stand_bez = "Filiale", stand_control = "cbo", stand_editor = -1, stand_mandant = 1, Status = ElementStatus.Neu }, "stand");
            _PruefeSchluesselfehler(new TaskMapper(), new Task { task_mandant = 1, task_vorgang = 0, Status = ElementStatus.Neu }, "task");
            _PruefeSchluesselfehler(new StkzMapper(), new Stkz { stkz_mandant = 0, stkz_key_stkz = 1, Status = ElementStatus.Neu }, "stkz");
            _PruefeSchluesselfehler(new SohlMapper(), new Sohl { sohl_mandant = 1, sohl_sohle = " ", Status = ElementStatus.Neu }, "sohl");
        }

        [Fact]
        public void Datenbankfehler_beim_Loeschen_der_Shopfilialen_werden_zurueckgegeben()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("DROP TABLE dbo.shfv");
            var mapper = new ShfvMapper();

            FehlerObjekt fehler = mapper.LoescheShopfilialenFuer(TestDatenbank.Parameter, 1);

            Assert.True(fehler.HatFehler());
            Assert.Contains("shfv", fehler.ToString());
            Assert.Contains("Unbekannter Fehler", mapper.AktuelleFehlermeldungen.ToString());
        }
    }
}

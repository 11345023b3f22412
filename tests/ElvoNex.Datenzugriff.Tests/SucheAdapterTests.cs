/*
 * Checks every search adapter that the factory builds for a GruppierungsebeneTyp, in one theory
 * run per key of _Faelle. For each case, the case's INSERT scripts seed a fresh database. The
 * factory must then return a class named after the type plus "Adapter". AbbildungSucheMapper,
 * given that adapter, the case's search text, a limit of 10 and the case's filter, must return
 * rows whose named property matches the expected values in order. Most cases come from Einfach or
 * OhneMandant. Shared scripts serve related adapters that must pick different rows from the same
 * data. A separate test checks the result limit, the ? and * wildcards and the status of the hits.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Jeder Suchadapter über die Fabrik und den AbbildungSucheMapper: Zeilen anlegen, mit "Al*" (oder dem
    /// Suchtext des Falls) suchen, die gefundenen Werte einer Eigenschaft prüfen.
    /// </summary>
    public class SucheAdapterTests
    {
        /// <summary>
        /// One test case: the seed scripts, the search input and the property values expected from
        /// the hits.
        /// </summary>
        private sealed class Fall
        {
            /// <summary>
            /// Each element is a batch of INSERT statements joined by ';'. The batch is split on
            /// ';' before execution, so no value inside may contain a semicolon.
            /// </summary>
            public string[] Zeilen;
            /// <summary>
            /// By default the search matches descriptions that start with "Alpha" but not "Beta".
            /// </summary>
            public string SuchText = "Al*";
            public string Filter = "";
            /// <summary>
            /// This property is read by reflection from each hit. If no public property has this
            /// name, GetProperty returns null and the GetValue call throws.
            /// </summary>
            public string Eigenschaft;
            /// <summary>
            /// Compared element by element with the hits, so both count and order must match.
            /// </summary>
            public string[] Erwartet;
        }

        /// <summary>
        /// Builds one INSERT per value tuple and joins them with ';'. For example, Z("x", "a, b",
        /// "1, 2", "3, 4") gives "INSERT dbo.x (a, b) VALUES (1, 2);INSERT dbo.x (a, b) VALUES (3,
        /// 4)". Values are inserted verbatim, so string literals must carry their own SQL quotes.
        /// </summary>
        private static string Z(string tabelle, string spalten, params string[] werte)
        {
            return string.Join(";", werte.Select(w => "INSERT dbo." + tabelle + " (" + spalten + ") VALUES (" + w + ")"));
        }

        /// <summary>
        /// Leaves SuchText at "Al*" and Filter empty; all scripts passed in are executed.
        /// </summary>
        private static Fall F(string eigenschaft, string[] erwartet, params string[] zeilen)
        {
            return new Fall { Zeilen = zeilen, Eigenschaft = eigenschaft, Erwartet = erwartet };
        }

        /// <summary>
        /// Schlüssel-/Bezeichnungstabelle: "Alpha" (Mandant 1) wird gefunden, "Beta" und "Alpha" eines anderen Mandanten nicht.
        /// </summary>
        private static Fall Einfach(string tabelle, string code, string bez, string eigenschaft, string c1, string c2, string zusatz = "", string zusatzWerte = "")
        {
            // The optional zusatz must start with ", " because it is appended after the
            // description column. zusatzWerte is appended to every row in the same way, so all
            // three rows get the same extra values.
            string spalten = tabelle + "_mandant, " + code + ", " + bez + zusatz;
            // The expected value is c1 without its SQL quotes: "'A1'" becomes "A1", while a
            // numeric 11 stays "11". Cases that inspect another property replace Erwartet
            // afterwards with Mit.
            return F(eigenschaft, new[] { c1.Trim('\'') },
                     Z(tabelle, spalten, "1, " + c1 + ", 'Alpha'" + zusatzWerte, "1, " + c2 + ", 'Beta'" + zusatzWerte, "2, " + c1 + ", 'Alpha'" + zusatzWerte));
        }

        /// <summary>Wie <see cref="Einfach"/>, für Tabellen ohne Mandant.</summary>
        private static Fall OhneMandant(string tabelle, string code, string bez, string eigenschaft, string c1, string c2, string zusatz = "", string zusatzWerte = "")
        {
            // Only two rows are seeded here, because these tables have no mandant column to tell a
            // third row apart.
            return F(eigenschaft, new[] { c1.Trim('\'') },
                     Z(tabelle, code + ", " + bez + zusatz, c1 + ", 'Alpha'" + zusatzWerte, c2 + ", 'Beta'" + zusatzWerte));
        }

        /// <summary>
        /// Five Alpha rows with kube_statuske 1 to 5 and an equal kube_kube, plus a Beta row. Each
        /// KubeEigenschaftNSuche case expects only kube_kube N, so each adapter selects one
        /// statuske value.
        /// </summary>
        private static readonly string _Kube = Z("kube", "kube_mandant, kube_statuske, kube_kube, kube_bez", "1, 1, 1, 'Alpha'", "1, 2, 2, 'Alpha'", "1, 3, 3, 'Alpha'", "1, 4, 4, 'Alpha'", "1, 5, 5, 'Alpha'", "1, 1, 9, 'Beta'");
        /// <summary>
        /// The three Alpha accounts differ only in mkto_mailserververbindungsart 0, 1 and 2.
        /// MktoVersandSuche expects M0, MktoAbrufSuche expects M1 and M2, and MktoSuche expects all
        /// three.
        /// </summary>
        private static readonly string _Mkto = Z("mkto", "mkto_mandant, mkto_key_mkto, mkto_mkto, mkto_bez, mkto_name, mkto_mailserververbindungsart", "1, 1, 'M0', 'Alpha Versand', 'x', 0", "1, 2, 'M1', 'Alpha Pop3', 'x', 1", "1, 3, 'M2', 'Alpha 365', 'x', 2", "1, 4, 'M3', 'Beta', 'x', 0");
        /// <summary>
        /// Two Alpha rows with edem_ExpImp 1 and 2. The import case expects 11, the export case
        /// expects 12, and EdemSuche expects both.
        /// </summary>
        private static readonly string _Edem = Z("edem", "edem_mandant, edem_edem, edem_bez, edem_ExpImp", "1, 11, 'Alpha Import', 1", "1, 12, 'Alpha Export', 2", "1, 22, 'Beta', 2");
        /// <summary>
        /// Size run G1 has three positions, and G2 has one position whose grps_druck "XL" differs
        /// from its size "40".
        /// </summary>
        private static readonly string _Grps = Z("grps", "grps_mandant, grps_gg, grps_pos_ref, grps_int_pos, grps_groesse, grps_druck", "1, 'G1', 1, 1, '38', '38'", "1, 'G1', 2, 2, '40', '40'", "1, 'G1', 3, 3, '42', '42'", "1, 'G2', 1, 1, '40', 'XL'");
        /// <summary>
        /// Adds size-run headers to the positions. GrgaSuche expects its Groessen property to be
        /// "38 40 42 ", which is G1's sizes in position order, each followed by a space.
        /// </summary>
        private static readonly string _Grga = _Grps + ";" + Z("grga", "grga_mandant, grga_gg, grga_bez", "1, 'G1', 'Alpha'", "1, 'G2', 'Beta'");
        /// <summary>
        /// Text blocks in several categories. The returns-reason case expects only the Alpha row of
        /// REKLAMATIONSGRUND, the two other returns cases expect the kuerzel of their category's
        /// Alpha row, and TbstSuch expects the uncategorised row with kennzeichen 1.
        /// </summary>
        private static readonly string _Tbst = Z("tbst", "tbst_key_tbst, tbst_schluessel, tbst_kuerzel, tbst_bezeichnung, tbst_kategorie, tbst_kennzeichen", "1, 'S1', 'K1', 'Alpha', '', 1", "2, 'S2', 'K2', 'Alpha Grund', 'REKLAMATIONSGRUND', 0", "3, 'S3', 'K3', 'Alpha Art', 'REKLAMATIONART', 0", "4, 'S4', 'K4', 'Alpha Wunsch', 'REKLAMATIONSKUNDENWUENSCHE', 0", "5, 'S5', 'K5', 'Beta', 'REKLAMATIONSGRUND', 0");
        /// <summary>
        /// One jzkz row with key 1, and three seasons, the last pointing to jzkz 5, which has no
        /// row. Both SaisSuche and Disposaison expect exactly one hit, so that last Alpha season is
        /// left out.
        /// </summary>
        private static readonly string _Sais = Z("jzkz", "jzkz_mandant, jzkz_jzkz, jzkz_bez", "1, 1, 'Frühjahr'") + ";" + Z("sais", "sais_mandant, sais_key_saison, sais_saison, sais_bez, sais_von, sais_jzkz", "1, 7, 24, 'Alpha', '2024-01-01', 1", "1, 8, 25, 'Beta', '2025-01-01', 1", "1, 9, 26, 'Alpha ohne Kennzeichen', '2026-01-01', 5");
        /// <summary>
        /// Both catalogue cases leave out the deleted supplier. The GLN case expects only 50. The
        /// case without the GLN condition also returns the supplier with a blank ilnummer and a
        /// null lief_mbw, and Convert.ToString turns that null into "".
        /// </summary>
        private static readonly string _Lief = Z("lief", "lief_mandant, lief_key_lief, lief_lief, lief_kurz, lief_ilnummer, lief_deldat, lief_mbw", "1, 1, 100, 'Alpha', '4000000000001', NULL, 50", "1, 2, 200, 'Alpha ohne GLN', ' ', NULL, NULL", "1, 3, 300, 'Alpha gelöscht', '4000000000003', '2020-01-01', NULL", "1, 4, 400, 'Beta', '4000000000004', NULL, NULL")
                                               + ";" + Z("adre", "adre_mandant, adre_key_adre, adre_typ, adre_ansart, adre_name1, adre_ort", "1, 1, 1, 1, 'Alpha GmbH', 'Köln'");
        /// <summary>
        /// Category hierarchy fkat, ferl, fhpt and funt, each level keyed by its parents' codes.
        /// The Ferl, Fhpt and Funt cases prefix the search text with the concatenated parent codes
        /// ("1", "1"+"10", "1"+"10"+"11"). Only the Alpha row under exactly that branch is
        /// expected, not the "Alpha anders" rows under other parents.
        /// </summary>
        private static readonly string _Fedas = Z("fkat", "fkat_fkat, fkat_bez", "'1', 'Alpha'", "'2', 'Beta'") + ";"
                                                + Z("ferl", "ferl_fkat, ferl_ferl, ferl_bez", "'1', '10', 'Alpha'", "'2', '10', 'Alpha anders'", "'1', '20', 'Beta'") + ";"
                                                + Z("fhpt", "fhpt_fkat, fhpt_ferl, fhpt_fhpt, fhpt_bez", "'1', '10', '11', 'Alpha'", "'1', '20', '11', 'Alpha anders'", "'1', '10', '22', 'Beta'") + ";"
                                                + Z("funt", "funt_fkat, funt_ferl, funt_fhpt, funt_funt, funt_bez", "'1', '10', '11', '01', 'Alpha'", "'1', '10', '22', '01', 'Alpha anders'", "'1', '10', '11', '02', 'Beta'");

        /// <summary>
        /// Keys are unique by construction, since a duplicate key would throw when the class is
        /// initialised. Some cases add notable expectations. EtgrGroesseSuche expects S before M,
        /// following etgr_lfdnr rather than insert order. InventurStichtagSuche expects only
        /// mandant 1's keys 2 and 3. VeroeffentlicherSuche expects user 11 once despite two rvwb
        /// rows, and not Alpha user 12, which has none. The size-position cases use "&lt;#&gt;"
        /// search texts. Kunde expects kdap_name values composed from customer numbers.
        /// </summary>
        private static readonly Dictionary<GruppierungsebeneTyp, Fall> _Faelle = new Dictionary<GruppierungsebeneTyp, Fall>
        {
            { GruppierungsebeneTyp.AbsaSuche, Einfach("absa", "absa_absa", "absa_bez", "absa_absa", "'A1'", "'B2'") },
            { GruppierungsebeneTyp.AcodSuche, Einfach("acod", "acod_aktionscode", "acod_bez", "acod_aktionscode", "11", "22") },
            { GruppierungsebeneTyp.AeigSuche, new Fall { Filter = "5", Eigenschaft = "aeig_aeig", Erwartet = new[] { "E1" }, Zeilen = new[] { Z("aeig", "aeig_mandant, aeig_key_aebe, aeig_aeig, aeig_bez", "1, 5, 'E1', 'Alpha'", "1, 6, 'E2', 'Alpha andere Ebene'", "1, 5, 'E3', 'Beta'") } } },
            { GruppierungsebeneTyp.AgesSuche, Einfach("ages", "ages_geschlecht", "ages_bez", "ages_geschlecht", "1", "2") },
            { GruppierungsebeneTyp.AnlaSuche, Einfach("anla", "anla_anla", "anla_bez", "anla_key_anla", "'A1'", "'B2'", ", anla_key_anla", ", 4") .Mit(e => e.Erwartet = new[] { "4" }) },
            { GruppierungsebeneTyp.AnreSuche, Einfach("anre", "anre_anre", "anre_kurz", "anre_anre", "11", "22") },
            { GruppierungsebeneTyp.BeigSuche, Einfach("beig", "beig_eigenschaft", "beig_bez", "beig_eigenschaft", "'E1'", "'E2'") },
            { GruppierungsebeneTyp.BenuSuche, OhneMandant("benu", "benu_userid", "benu_login", "benu_login", "11", "22").Mit(e => e.Erwartet = new[] { "Alpha" }) },
            { GruppierungsebeneTyp.BranSuche, Einfach("bran", "bran_branche", "bran_bez", "bran_branche", "'B1'", "'B2'") },
            { GruppierungsebeneTyp.BreiSuche, Einfach("brei", "brei_brei", "brei_bez", "brei_brei", "'R1'", "'R2'") },
            { GruppierungsebeneTyp.BuchungsgrundSuche, Einfach("bugr", "bugr_grund", "bugr_bez", "bugr_grund", "'G1'", "'G2'") },
            { GruppierungsebeneTyp.Disposaison, F("sais_saison", new[] { "24" }, _Sais) },
            { GruppierungsebeneTyp.EdemExportSuche, F("edem_edem", new[] { "12" }, _Edem) },
            { GruppierungsebeneTyp.EdemImportSuche, F("edem_edem", new[] { "11" }, _Edem) },
            { GruppierungsebeneTyp.EdemSuche, F("edem_edem", new[] { "11", "12" }, _Edem) },
            { GruppierungsebeneTyp.EinlSuche, Einfach("einl", "einl_einl", "einl_bez", "einl_einl", "'E1'", "'E2'") },
            { GruppierungsebeneTyp.ErleSuche, Einfach("erle", "erle_erlebnis", "erle_bez", "erle_erlebnis", "'E1'", "'E2'") },
            { GruppierungsebeneTyp.EtgrGroesseSuche, new Fall { SuchText = "", Filter = "Alpha@@@K1", Eigenschaft = "etgr_groesse", Erwartet = new[] { "S", "M" }, Zeilen = new[] { Z("etgr", "etgr_mandant, etgr_kategorie, etgr_bez, etgr_lfdnr, etgr_groesse", "1, 'K1', 'Alpha', 2, 'M'", "1, 'K1', 'Alpha', 1, 'S'", "1, 'K2', 'Alpha', 1, 'XS'", "1, 'K1', 'Beta', 1, 'L'") } } },
            { GruppierungsebeneTyp.EtgrSuche, new Fall { Filter = "K1", Eigenschaft = "etgr_bez", Erwartet = new[] { "Alpha", "Alpha zwei" }, Zeilen = new[] { Z("etgr", "etgr_mandant, etgr_kategorie, etgr_bez, etgr_lfdnr, etgr_groesse", "1, 'K1', 'Alpha', 1, 'S'", "1, 'K1', 'Alpha', 2, 'M'", "1, 'K1', 'Alpha zwei', 1, 'S'", "1, 'K2', 'Alpha drei', 1, 'S'", "1, 'K1', 'Beta', 1, 'S'") } } },
            { GruppierungsebeneTyp.FamilienmitgliedSuche, Einfach("kund", "kund_kund", "kund_kurz", "kund_key_kund", "11", "22", ", kund_key_kund", ", 6").Mit(e => e.Erwartet = new[] { "6" }) },
            { GruppierungsebeneTyp.FarbSuche, Einfach("farb", "farb_farbe", "farb_bez", "farb_farbe", "'F1'", "'F2'") },
            { GruppierungsebeneTyp.FerlSuche, new Fall { SuchText = "1Al*", Eigenschaft = "ferl_ferl", Erwartet = new[] { "10" }, Zeilen = new[] { _Fedas } } },
            { GruppierungsebeneTyp.FhptSuche, new Fall { SuchText = "110Al*", Eigenschaft = "fhpt_fhpt", Erwartet = new[] { "11" }, Zeilen = new[] { _Fedas } } },
            { GruppierungsebeneTyp.FiagSuche, Einfach("fiag", "fiag_fiagr", "fiag_kurz", "fiag_fiagr", "'A1'", "'A2'") },
            { GruppierungsebeneTyp.FigrSuche, Einfach("figr", "figr_figr", "figr_kurz", "figr_figr", "'G1'", "'G2'") },
            { GruppierungsebeneTyp.FiliOhneFiliale0Suche, F("fili_key_fili", new[] { "2" }, Z("fili", "fili_mandant, fili_key_fili, fili_fili, fili_kurz", "1, 1, 0, 'Alpha Zentrale'", "1, 2, 5, 'Alpha'", "1, 3, 6, 'Beta'")) },
            { GruppierungsebeneTyp.FiliSuche, F("fili_key_fili", new[] { "1", "2" }, Z("fili", "fili_mandant, fili_key_fili, fili_fili, fili_kurz, fili_deldat", "1, 1, 0, 'Alpha Zentrale', NULL", "1, 2, 5, 'Alpha', NULL", "1, 3, 6, 'Beta', NULL", "1, 4, 7, 'Alpha geschlossen', '2020-01-01'")) },
            { GruppierungsebeneTyp.FkatSuche, OhneMandant("fkat", "fkat_fkat", "fkat_bez", "fkat_fkat", "'1'", "'2'") },
            { GruppierungsebeneTyp.FormSuche, Einfach("form", "form_form", "form_bez", "form_form", "'F1'", "'F2'") },
            { GruppierungsebeneTyp.FuntSuche, new Fall { SuchText = "11011Al*", Eigenschaft = "funt_funt", Erwartet = new[] { "01" }, Zeilen = new[] { _Fedas } } },
            { GruppierungsebeneTyp.FurnSuche, Einfach("furn", "furn_furnitur", "furn_bez", "furn_furnitur", "3", "4") },
            { GruppierungsebeneTyp.FuttSuche, Einfach("futt", "futt_futter", "futt_bez", "futt_bez", "'F1'", "'F2'").Mit(e => e.Erwartet = new[] { "Alpha" }) },
            { GruppierungsebeneTyp.GrgaSuche, F("Groessen", new[] { "38 40 42 " }, _Grga) },
            { GruppierungsebeneTyp.GroessengangPrio1Suche, F("grga_gg", new[] { "G1" }, _Grga) },
            { GruppierungsebeneTyp.GroessengangPrio2Suche, F("grga_gg", new[] { "G1" }, _Grga) },
            { GruppierungsebeneTyp.GroessengangPrio3Suche, F("grga_gg", new[] { "G1" }, _Grga) },
            { GruppierungsebeneTyp.GroessenSuch, new Fall { SuchText = "G1<#>4", Eigenschaft = "grps_groesse", Erwartet = new[] { "40", "42" }, Zeilen = new[] { _Grps } } },
            { GruppierungsebeneTyp.GutaSuche, Einfach("guta", "guta_nummer", "guta_Bez", "guta_key_guta", "'N1'", "'N2'", ", guta_key_guta", ", 8").Mit(e => e.Erwartet = new[] { "8" }) },
            { GruppierungsebeneTyp.HochSuche, Einfach("hoch", "hoch_hoch", "hoch_bez", "hoch_hoch", "'H1'", "'H2'") },
            { GruppierungsebeneTyp.InventurStichtagSuche, new Fall { SuchText = "*", Filter = "2", Eigenschaft = "inst_key_inst", Erwartet = new[] { "2", "3" }, Zeilen = new[] { Z("inst", "inst_mandant, inst_key_inst, inst_stichtag, inst_anlagedatum, inst_status", "1, 1, '2024-12-31', '2024-12-01', 1", "1, 2, '2025-12-31', '2025-12-01', 2", "1, 3, '2026-12-31', '2026-12-01', 3", "2, 4, '2026-12-31', '2026-12-01', 3") } } },
            { GruppierungsebeneTyp.JzkzSuche, Einfach("jzkz", "jzkz_jzkz", "jzkz_bez", "jzkz_jzkz", "1", "2") },
            { GruppierungsebeneTyp.KatalogLiefOhneGlnSuche, F("lief_mbw", new[] { "50", "" }, _Lief) },
            { GruppierungsebeneTyp.KatalogLiefSuche, F("lief_mbw", new[] { "50" }, _Lief) },
            { GruppierungsebeneTyp.KondSuche, Einfach("kond", "kond_kond", "kond_bez", "kond_kond", "'K1'", "'K2'") },
            { GruppierungsebeneTyp.KubeEigenschaft1Suche, F("kube_kube", new[] { "1" }, _Kube) },
            { GruppierungsebeneTyp.KubeEigenschaft2Suche, F("kube_kube", new[] { "2" }, _Kube) },
            { GruppierungsebeneTyp.KubeEigenschaft3Suche, F("kube_kube", new[] { "3" }, _Kube) },
            { GruppierungsebeneTyp.KubeEigenschaft4Suche, F("kube_kube", new[] { "4" }, _Kube) },
            { GruppierungsebeneTyp.KubeEigenschaft5Suche, F("kube_kube", new[] { "5" }, _Kube) },
            { GruppierungsebeneTyp.Kunde, new Fall { SuchText = "1*", Eigenschaft = "kdap_name", Erwartet = new[] { "Kunde 11", "Kunde 12" }, Zeilen = new[] { Z("kund", "kund_mandant, kund_key_kund, kund_kund, kund_kurz", "1, 1, 11, 'Alpha'", "1, 2, 12, 'Beta'", "1, 3, 22, 'Gamma'") } } },
            { GruppierungsebeneTyp.LageSuche, Einfach("lage", "lage_lagerplatz", "lage_bez", "lage_lagerplatz", "'L1'", "'L2'") },
            { GruppierungsebeneTyp.LandIsoSuche, OhneMandant("liso", "liso_iso_code_3", "liso_land_bez", "liso_iso_code_2", "'ALP'", "'BET'", ", liso_iso_code_2, liso_EU", ", 'AL', 1").Mit(e => e.Erwartet = new[] { "AL" }) },
            { GruppierungsebeneTyp.LandSuche, Einfach("land", "land_land", "land_bez", "land_landnr", "'X'", "'Y'", ", land_landnr", ", 49").Mit(e => e.Erwartet = new[] { "49" }) },
            { GruppierungsebeneTyp.MatrSuche, Einfach("matr", "matr_matr", "matr_bez", "matr_matr", "'M1'", "'M2'") },
            { GruppierungsebeneTyp.MaxIndexSuche, new Fall { SuchText = "G1<#>", Eigenschaft = "grps_pos_ref", Erwartet = new[] { "1", "2", "3" }, Zeilen = new[] { _Grps } } },
            { GruppierungsebeneTyp.MinIndexSuche, new Fall { SuchText = "G2<#>4", Eigenschaft = "grps_groesse", Erwartet = new[] { "40" }, Zeilen = new[] { _Grps } } },
            { GruppierungsebeneTyp.MktoAbrufSuche, F("mkto_mkto", new[] { "M1", "M2" }, _Mkto) },
            { GruppierungsebeneTyp.MktoSuche, F("mkto_mkto", new[] { "M0", "M1", "M2" }, _Mkto) },
            { GruppierungsebeneTyp.MktoVersandSuche, F("mkto_mkto", new[] { "M0" }, _Mkto) },
            { GruppierungsebeneTyp.MwkzSuche, F("mwkz_key_mwkz", new[] { "1" }, Z("mwkz", "mwkz_mandant, mwkz_key_mwkz, mwkz_bez, mwkz_mwstkz, mwkz_mwst_typ, mwkz_auswaehlbar", "1, 1, 'Alpha', 19, 1, 1", "1, 2, 'Alpha gesperrt', 7, 1, 0", "1, 3, 'Beta', 7, 1, 1")) },
            { GruppierungsebeneTyp.NaenSuche, Einfach("naen", "naen_naen", "naen_bez", "naen_naen", "'N1'", "'N2'") },
            { GruppierungsebeneTyp.NamaSuche, Einfach("nama", "nama_nama", "nama_bez", "nama_nama", "'N1'", "'N2'") },
            { GruppierungsebeneTyp.NaplSuche, Einfach("napl", "napl_napl", "napl_bez", "napl_napl", "'N1'", "'N2'") },
            { GruppierungsebeneTyp.NaprSuche, Einfach("napr", "napr_napr", "napr_bez", "napr_napr", "'N1'", "'N2'") },
            { GruppierungsebeneTyp.NaveSuche, Einfach("nave", "nave_nave", "nave_bez", "nave_nave", "'N1'", "'N2'") },
            { GruppierungsebeneTyp.NoeiSuche, Einfach("noei", "noei_eigenschaft", "noei_bez", "noei_eigenschaft", "'E1'", "'E2'") },
            { GruppierungsebeneTyp.PraeSuche, Einfach("prae", "prae_praemie", "prae_bez", "prae_ab", "'P1'", "'P2'", ", prae_ab", ", '2026-05-01'").Mit(e => e.Erwartet = new[] { "05/01/2026 00:00:00" }) },
            { GruppierungsebeneTyp.RabaSuche, F("raba_art", new[] { "3" }, Z("raba", "raba_mandant, raba_art, raba_bez", "1, 2, 'Alpha fest'", "1, 3, 'Alpha'", "1, 4, 'Beta'")) },
            { GruppierungsebeneTyp.RechnernameEtikettenSuche, new Fall { SuchText = "Et*", Eigenschaft = "dsvr_rechnername", Erwartet = new[] { "PC1" }, Zeilen = new[] { Z("dsvr", "dsvr_mandant, dsvr_rechnername, dsvr_typ, dsvr_direktdruck", "1, 'PC1', 1, 0", "1, 'PC2', 1, 1", "1, 'PC3', 2, 0"), Z("dsvb", "dsvb_mandant, dsvb_rechnername, dsvb_alias", "1, 'PC1', 'Etiketten'", "1, 'PC2', 'Etiketten direkt'") } } },
            { GruppierungsebeneTyp.RechnernameLieferscheineSuche, new Fall { SuchText = "PC*", Eigenschaft = "dsvr_rechnername", Erwartet = new[] { "PC3" }, Zeilen = new[] { Z("dsvr", "dsvr_mandant, dsvr_rechnername, dsvr_typ, dsvr_direktdruck", "1, 'PC1', 1, 0", "1, 'PC3', 2, 0", "1, 'PC3', 2, 1", "2, 'PC4', 2, 0") } } },
            { GruppierungsebeneTyp.ReduSuche, Einfach("redu", "redu_redgru", "redu_bez", "redu_redgru", "'R1'", "'R2'") },
            { GruppierungsebeneTyp.RelaSuche, Einfach("rela", "rela_rela", "rela_bez", "rela_rela", "'R1'", "'R2'") },
            { GruppierungsebeneTyp.RetourenGruendeTextbausteinSuche, F("tbst_kategorie", new[] { "REKLAMATIONSGRUND" }, _Tbst) },
            { GruppierungsebeneTyp.RetourenWoTextbausteinSuche, F("tbst_kuerzel", new[] { "K3" }, _Tbst) },
            { GruppierungsebeneTyp.RetourenWuenscheTextbausteinSuche, F("tbst_kuerzel", new[] { "K4" }, _Tbst) },
            { GruppierungsebeneTyp.RevaSuche, Einfach("reva", "reva_reva", "reva_bez", "reva_revk", "'R1'", "'R2'", ", reva_revk", ", 2.5").Mit(e => e.Erwartet = new[] { "2.5" }) },
            { GruppierungsebeneTyp.RisiSuche, Einfach("risi", "risi_risiko", "risi_bez", "risi_risiko", "'R1'", "'R2'") },
            { GruppierungsebeneTyp.SaisSuche, F("jzkz_bez", new[] { "Frühjahr" }, _Sais) },
            { GruppierungsebeneTyp.ServSuche, Einfach("serv", "serv_serv", "serv_bez", "serv_serv", "'S1'", "'S2'") },
            { GruppierungsebeneTyp.SharSuche, OhneMandant("shar", "shar_shar", "shar_bez", "shar_shar", "3", "4") },
            { GruppierungsebeneTyp.SohlSuche, Einfach("sohl", "sohl_sohle", "sohl_bez", "sohl_sohle", "'S1'", "'S2'") },
            { GruppierungsebeneTyp.SpraSuche, Einfach("spra", "spra_spr", "spra_bez", "spra_spr", "'DE'", "'EN'") },
            { GruppierungsebeneTyp.StkzSuche, Einfach("stkz", "stkz_stkz", "stkz_bez", "stkz_stkz", "'S1'", "'S2'") },
            { GruppierungsebeneTyp.TbstSuch, F("tbst_key_tbst", new[] { "1" }, _Tbst) },
            { GruppierungsebeneTyp.TrmkSuche, Einfach("trmk", "trmk_Trademark", "trmk_Bez", "trmk_trademark", "'T1'", "'T2'") },
            { GruppierungsebeneTyp.VartSuche, Einfach("vart", "vart_vart", "vart_bez", "vart_vart", "'V1'", "'V2'") },
            { GruppierungsebeneTyp.VereSuche, Einfach("vere", "vere_verein", "vere_bez", "vere_verein", "'V1'", "'V2'") },
            { GruppierungsebeneTyp.VeroeffentlicherSuche, new Fall { Eigenschaft = "benu_userid", Erwartet = new[] { "11" }, Zeilen = new[] { Z("benu", "benu_userid, benu_login, benu_name", "11, 'al', 'Alpha'", "12, 'alf', 'Alpha ohne Veröffentlichung'", "13, 'be', 'Beta'"), Z("rvwb", "rvwb_editor", "11", "11", "13") } } },
            { GruppierungsebeneTyp.VertSuche, F("vert_vert", new[] { "1" }, Z("vert", "vert_mandant, vert_key_vert, vert_vert, vert_bez, vert_manuelle_eingabe", "1, 1, 1, 'Alpha', 0", "1, 2, 2, 'Alpha manuell', 1", "1, 3, 3, 'Beta', 0")) },
            { GruppierungsebeneTyp.WaerSuche, Einfach("waer", "waer_waer", "waer_bez", "waer_waer", "'EUR'", "'USD'") },
            { GruppierungsebeneTyp.WeitSuche, Einfach("weit", "weit_weite", "weit_bez", "weit_weite", "'W1'", "'W2'") },
            { GruppierungsebeneTyp.WgruSuche, F("wgru_warengrp", new[] { "11" }, Z("arau", "arau_element, arau_spalte", "102, 2"), Z("wgru", "wgru_mandant, wgru_warengrp, wgru_bez", "1, '11', 'Alpha'", "1, '2', 'Alpha kurz'", "1, '33', 'Beta'")) },
            { GruppierungsebeneTyp.WgruSucheEinstellig, F("wgru_warengrp", new[] { "1" }, Z("wgru", "wgru_mandant, wgru_warengrp, wgru_bez", "1, '1', 'Alpha'", "1, '12', 'Alpha lang'", "1, '2', 'Beta'")) },
        };

        /// <summary>
        /// Yields one single-argument row per case key; xUnit passes each row to the theory as its
        /// typ parameter.
        /// </summary>
        public static IEnumerable<object[]> Adapter()
        {
            return _Faelle.Keys.Select(typ => new object[] { typ });
        }

        [Theory]
        [MemberData(nameof(Adapter))]
        public void Adapter_der_Fabrik_liefert_die_Zeilen_des_Suchtexts(GruppierungsebeneTyp typ)
        {
            // Each case starts from an empty database, so rows seeded for other cases cannot
            // become hits.
            TestDatenbank.Neue();
            Fall fall = _Faelle[typ];
            foreach (string zeilen in fall.Zeilen)
            {
                // Splits a batch into single INSERT statements and runs them one at a time in
                // order.
                foreach (string zeile in zeilen.Split(';'))
                {
                    TestDatenbank.Fuehre(zeile);
                }
            }

            IIAbbildungSucheAdapter adapter = new AbbildungSucheAdapterFactory().AdapterFuer(typ);
            // The limit of 10 is above every case's expected count, so it never cuts a result
            // here.
            var treffer = new AbbildungSucheMapper().HoleSuchergebnisFuer(TestDatenbank.Parameter, fall.SuchText, 10, adapter, fall.Filter);

            // The factory must pick the adapter class whose name is the enum member followed by
            // "Adapter".
            Assert.Equal(typ + "Adapter", adapter.GetType().Name);
            // Invariant culture fixes the text form of decimals ("2.5") and dates, whatever the
            // machine's culture is. A null value becomes "".
            Assert.Equal(fall.Erwartet, treffer.Select(t => Convert.ToString(t.GetType().GetProperty(fall.Eigenschaft).GetValue(t), CultureInfo.InvariantCulture)).ToArray());
        }

        [Fact]
        public void Suche_begrenzt_auf_die_Hoechstzahl_und_ersetzt_die_Platzhalter()
        {
            TestDatenbank.Neue();
            // Four storage places, three of them named "Regal", plus one named "Keller".
            foreach (string zeile in Z("lage", "lage_mandant, lage_lagerplatz, lage_bez", "1, 'L1', 'Regal 1'", "1, 'L2', 'Regal 2'", "1, 'L3', 'Regal 3'", "1, 'K1', 'Keller'").Split(';'))
            {
                TestDatenbank.Fuehre(zeile);
            }
            var mapper = new AbbildungSucheMapper();
            var adapter = new LageSucheAdapter();

            // A limit of 2 keeps only the first two matches, L1 and L2, out of three.
            var begrenzt = mapper.HoleSuchergebnisFuer(TestDatenbank.Parameter, "Regal*", 2, adapter);
            // "?" stands for exactly one character: "?2" matches the code "L2" and no other code.
            var einzeln = mapper.HoleSuchergebnisFuer(TestDatenbank.Parameter, "?2", 10, adapter);
            // No match yields an empty list rather than null.
            var keiner = mapper.HoleSuchergebnisFuer(TestDatenbank.Parameter, "Dach*", 10, adapter);

            Assert.Equal(new[] { "L1", "L2" }, begrenzt.Cast<LageSuche>().Select(l => l.lage_lagerplatz));
            Assert.Equal("Regal 2", einzeln.Cast<LageSuche>().Single().lage_bez);
            // Loaded hits carry Status Unveraendert.
            Assert.Equal(ElementStatus.Unveraendert, einzeln[0].Status);
            Assert.Empty(keiner);
        }
    }

    internal static class FallErweiterung
    {
        /// <summary>
        /// Runs the action on the value and returns the same instance, so a case built by Einfach
        /// can be adjusted inside the dictionary initializer.
        /// </summary>
        public static T Mit<T>(this T wert, Action<T> aenderung)
        {
            aenderung(wert);
            return wert;
        }
    }
}

/*
 * Reads a customer's sales history through KundHistorieMapper, which calls the stored procedure
 * dbo.Sp_Kund_Statistik. The test registers a handler that answers that call with a hand-built
 * table. It checks how the table's columns land in KundHistorie properties and reads back the
 * recorded call parameters.
 */
using System;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;
using SqlServerStandIn;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class KundHistorieMapperTests
    {
        [Fact]
        public void Historie_des_Kunden_aus_der_Kundenstatistik_lesen()
        {
            TestDatenbank.Neue();
            SqlServerStandInFabrik.RegistriereProzedur("dbo.Sp_Kund_Statistik", (verbindung, parameter) =>
            {
                var tabelle = new DataTable();
                // The columns use the names and types the mapper reads; quantity, branch number
                // and salesperson number come back as decimal.
                foreach (var (name, typ) in new[] { ("Kundennr", typeof(string)), ("Kunde", typeof(string)), ("verk_verkauft", typeof(DateTime)), ("agru_anr", typeof(string)), ("grps_druck", typeof(string)), ("weit_weite", typeof(string)), ("agru_bez", typeof(string)), ("trmk_bez", typeof(string)), ("lief_kurz", typeof(string)), ("verk_menge", typeof(decimal)), ("verk_vk_soll", typeof(decimal)), ("verk_vk_akt", typeof(decimal)), ("verk_vk_ist", typeof(decimal)), ("fili_fili", typeof(decimal)), ("fili_kurz", typeof(string)), ("pers_pers", typeof(decimal)), ("pers_kurz", typeof(string)), ("bkor_buchart", typeof(byte)), ("bkor_lianr", typeof(string)) })
                {
                    tabelle.Columns.Add(name, typ);
                }
                // Rows are returned only for customer key 10; any other key gets the table with
                // its columns and no rows.
                if (Convert.ToInt32(parameter["@KeyKund"]) == 10)
                {
                    // weit_weite is null in this row, so the check expects Weite to stay null.
                    tabelle.Rows.Add("100", "Meier", new DateTime(2026, 2, 3), "A-1", "42", null, "Laufschuh", "Marke", "Lief", 2m, 99.9m, 89.9m, 79.9m, 3m, "Kiel", 12m, "Anna", (byte)1, "H-1");
                    // The second row has a negative quantity and a null bkor_lianr.
                    tabelle.Rows.Add("100", "Meier", new DateTime(2026, 2, 4), "A-2", "M", "W", "Jacke", null, "Lief", -1m, 50m, 50m, 45m, 3m, "Kiel", 13m, "Bert", (byte)2, null);
                }
                return tabelle;
            });
            try
            {
                var mapper = new KundHistorieMapper();
                var historie = mapper.HoleHistorie(TestDatenbank.Parameter, 10);

                Assert.Equal(2, historie.Count);
                KundHistorie erste = historie[0];
                Assert.Equal(("100", "Meier", new DateTime(2026, 2, 3), "A-1", "42", (string)null, "Laufschuh", "Marke", "Lief"), (erste.Kundennr, erste.Kunde, erste.Verkaufsdatum, erste.Artikelnr, erste.Groesse, erste.Weite, erste.Modell, erste.Handelsmarke, erste.Lieferant));
                // Decimal columns land in whole-number properties: 2m becomes the quantity 2, 3m
                // the branch number 3, and 12m the salesperson number 12.
                Assert.Equal((2, 99.9m, 89.9m, 79.9m, 3, "Kiel", 12, "Anna", 1, "H-1"), (erste.Menge, erste.VkSoll, erste.VkAkt, erste.VkIst, erste.FilialNr, erste.Filiale, erste.VerkaeuferNr, erste.Verkaeufer, erste.Buchart, erste.Herstellerartnr));
                Assert.Equal((-1, 2), (historie[1].Menge, historie[1].Buchart));
                // Customer key 11 gets no rows, so the history is empty.
                Assert.Empty(mapper.HoleHistorie(TestDatenbank.Parameter, 11));
                // Each call is recorded with its parameters, mandant 1 and the customer key; the
                // recorded procedure name has no schema.
                Assert.Equal(new[] { "@Mandant=1; @KeyKund=10", "@Mandant=1; @KeyKund=11" }, TestDatenbank.Lies("SELECT parameter FROM __prozeduraufrufe WHERE prozedur = 'Sp_Kund_Statistik' ORDER BY nr").Select(z => (string)z["parameter"]));
            }
            finally
            {
                // Removing the registered procedures in finally keeps them out of other tests,
                // even when an assertion fails.
                SqlServerStandInFabrik.EntferneProzeduren();
            }
        }
    }
}

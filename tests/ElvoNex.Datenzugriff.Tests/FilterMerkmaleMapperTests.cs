/*
 * Checks which filter attributes FilterMerkmaleMapper reports as available for the current client.
 * Colour, goods group, maker, branch, season and time of year are expected to be available with no
 * rows entered. The other attributes depend on rows for client 1, and each customer attribute flag
 * depends on a kube_StatusKE value.
 */
using System;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class FilterMerkmaleMapperTests
    {
        [Fact]
        public void Verfuegbar_sind_die_Merkmale_mit_Eintraegen_des_Mandanten()
        {
            TestDatenbank.Neue();
            new FormMapper().Speichere(TestDatenbank.Parameter, new Form { form_mandant = 1, form_form = "1", form_bez = "Rund", form_editdat = DateTime.Today, Status = ElementStatus.Neu });
            // This lining row belongs to client 2, so Futter must stay false for client 1.
            new FuttMapper().Speichere(TestDatenbank.Parameter, new Futt { futt_mandant = 2, futt_futter = "1", futt_bez = "anderer Mandant", futt_editdat = DateTime.Today, Status = ElementStatus.Neu });
            // Status values 2 and 5 turn on Kundeneigenschaft2 and Kundeneigenschaft5, while 1, 3
            // and 4 stay false.
            TestDatenbank.Fuehre("INSERT dbo.kube (kube_mandant, kube_StatusKE) VALUES (1, 2), (1, 5)");

            FilterMerkmale merkmale = new FilterMerkmaleMapper().ErmittleVerfuegbareMerkmale(TestDatenbank.Parameter);

            Assert.True(merkmale.Farbe && merkmale.Warengruppe && merkmale.Hersteller && merkmale.Filiale && merkmale.Saison && merkmale.Jahreszeit);
            Assert.True(merkmale.Form);
            Assert.False(merkmale.Futter);
            Assert.False(merkmale.Erlebnis || merkmale.Absatz || merkmale.Material || merkmale.Risiko || merkmale.Sohle || merkmale.Weite);
            Assert.Equal((false, true, false, false, true), (merkmale.Kundeneigenschaft1, merkmale.Kundeneigenschaft2, merkmale.Kundeneigenschaft3, merkmale.Kundeneigenschaft4, merkmale.Kundeneigenschaft5));
        }
    }
}

/*
 * Round-trip tests for three mappers: store servers (Isvr), scheduled jobs (Jobs) and time codes
 * (Jzkz). Besides saving, changing and deleting, they check the error list after an invalid save,
 * finding servers by a user name, the highest job number, future jobs per day and the next free
 * time code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class HochIsvrJobsJzkzMapperTests
    {
        private static readonly ServerParameter _Parameter = TestDatenbank.Parameter;

        [Fact]
        public void Isvr_Server_speichern_und_fuer_Benutzer_finden()
        {
            TestDatenbank.Neue();
            var mapper = new IsvrMapper();
            mapper.Speichere(_Parameter, new Isvr { isvr_haendlerid = "H01", isvr_servername = "srv1", isvr_datenbankname = "db1", Status = ElementStatus.Neu });
            mapper.Speichere(_Parameter, new Isvr { isvr_haendlerid = "H0207", isvr_servername = "srv2", isvr_datenbankname = "db2", Status = ElementStatus.Neu });
            // A blank dealer id must be rejected, and the error list must show it.
            mapper.Speichere(_Parameter, new Isvr { isvr_haendlerid = "  ", Status = ElementStatus.Neu });
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());

            // A server is found when its dealer id is the start of the user name, so the user name
            // only has to begin with H01.
            Assert.Equal("srv1", mapper.HoleFuerBenutzer(_Parameter, "H01meier").Single().isvr_servername);
            Assert.Equal("db2", mapper.HoleFuerBenutzer(_Parameter, "H0207").Single().isvr_datenbankname);
            // H02 is only the start of the dealer id H0207, not the other way round, so no server
            // is found.
            Assert.Empty(mapper.HoleFuerBenutzer(_Parameter, "H02"));
            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "isvr_servername", "%2") };
            Assert.Equal("H0207", mapper.HoleAlleFuerFilter(_Parameter, filter).Single().isvr_haendlerid);

            Isvr erster = mapper.HoleAlle(_Parameter).Single(i => i.isvr_haendlerid == "H01");
            erster.isvr_servername = "srv9";
            mapper.Speichere(_Parameter, erster);
            mapper.Loesche(_Parameter, mapper.HoleKurzliste(_Parameter).Single(i => i.isvr_haendlerid == "H0207"));
            Assert.Equal(("H01", "srv9"), mapper.HoleAlle(_Parameter).Select(i => (i.isvr_haendlerid, i.isvr_servername)).Single());
        }

        [Fact]
        public void Jobs_speichern_hoechste_Nummer_und_zukuenftige_Jobs_je_Tag_ermitteln()
        {
            TestDatenbank.Neue();
            var mapper = new JobsMapper();
            // An empty table gives 0, not null or an error.
            Assert.Equal(0, mapper.ErmittleErmittleMaxLfdNr(_Parameter));
            DateTime morgen = DateTime.Today.AddDays(1).AddHours(6);
            foreach (var (nr, start) in new[] { (1, morgen), (2, morgen), (3, morgen.AddDays(2)), (4, DateTime.Today.AddDays(-1)) })
            {
                mapper.Speichere(_Parameter, new Jobs { jobs_lfdnr = nr, jobs_formular = "Etikett", jobs_mandant = 1, jobs_parameter = "p" + nr, jobs_startdatum = start, jobs_status = 1, jobs_anlagedatum = DateTime.Today, jobs_editdat = DateTime.Today, Status = ElementStatus.Neu });
            }
            // A job with an empty form name is expected to fail and add an error instead of being
            // stored, so the highest number stays 4.
            mapper.Speichere(_Parameter, new Jobs { jobs_lfdnr = 5, jobs_formular = "", jobs_mandant = 1, Status = ElementStatus.Neu });
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());

            Assert.Equal(4, mapper.ErmittleErmittleMaxLfdNr(_Parameter));
            var jeTag = mapper.ErmittleZukuenftigeJobsJeTag(_Parameter).OrderBy(j => j.Datum).ToList();
            // Jobs 1 and 2 fall on tomorrow and job 3 on the day after that. Job 4 lies in the
            // past and is not counted.
            Assert.Equal(new[] { (morgen.Date, 2), (morgen.Date.AddDays(2), 1) }, jeTag.Select(j => (j.Datum, j.Anzahl)));

            Jobs dritter = mapper.HoleAlle(_Parameter).Single(j => j.jobs_lfdnr == 3);
            Assert.Equal(("Etikett", "p3", (byte)1), (dritter.jobs_formular, dritter.jobs_parameter, dritter.jobs_status));
            dritter.jobs_status = 9;
            mapper.Speichere(_Parameter, dritter);
            mapper.Loesche(_Parameter, mapper.HoleAlle(_Parameter).Single(j => j.jobs_lfdnr == 4));
            // Once job 4 is deleted, the highest number is 3.
            Assert.Equal(3, mapper.ErmittleErmittleMaxLfdNr(_Parameter));
            Assert.Equal((byte)9, mapper.HoleAlle(_Parameter).Single(j => j.jobs_lfdnr == 3).jobs_status);
        }

        [Fact]
        public void Jzkz_speichern_und_naechstes_freies_Kennzeichen_ermitteln()
        {
            TestDatenbank.Neue();
            var mapper = new JzkzMapper();
            foreach (byte kennzeichen in new byte[] { 1, 2, 4 })
            {
                mapper.Speichere(_Parameter, new Jzkz { jzkz_mandant = 1, jzkz_jzkz = kennzeichen, jzkz_bez = "Zeit " + kennzeichen, jzkz_editdat = DateTime.Today, Status = ElementStatus.Neu });
            }
            // Codes 1, 2 and 4 exist, and the next code is expected to be 3.
            Assert.Equal((byte)3, mapper.HoleNeuesKennzeichen(_Parameter));

            Jzkz zweites = mapper.HoleAlle(_Parameter).Single(j => j.jzkz_jzkz == 2);
            zweites.jzkz_bez = "Sommer";
            mapper.Speichere(_Parameter, zweites);
            mapper.Loesche(_Parameter, mapper.HoleAlle(_Parameter).Single(j => j.jzkz_jzkz == 1));
            // After code 1 is deleted the result is still 3, not the freed 1.
            Assert.Equal((byte)3, mapper.HoleNeuesKennzeichen(_Parameter));
            Assert.Equal(new[] { "Sommer", "Zeit 4" }, mapper.HoleAlle(_Parameter).OrderBy(j => j.jzkz_jzkz).Select(j => j.jzkz_bez));
        }
    }
}

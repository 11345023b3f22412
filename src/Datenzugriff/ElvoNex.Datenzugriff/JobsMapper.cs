/*
 * Reads and writes rows of dbo.jobs for one mandant, and also reports the highest running number
 * and the number of upcoming jobs per calendar day. The overrides give the inherited
 * DatenMapper<Jobs> its SQL texts, a key check, the record-to-object conversion and the parameter
 * arrays for saving and deleting. Both extra queries alias their aggregate results to jobs_lfdnr
 * and jobs_startdatum, so their rows arrive as Jobs objects. ErmittleErmittleMaxLfdNr then reads
 * the number from the first of them, and ErmittleZukuenftigeJobsJeTag turns each one into a
 * JobsJeTag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Funktionen für den Zugriff auf die Tabelle Jobs.
    /// </summary>
    public class JobsMapper : DatenMapper<Jobs>, IJobsMapper
    {
        #region Fields

        /// <summary>
        /// Sql für das Ermitteln der maximalen Lfd. Nr.
        /// </summary>
        private const string _SqlErmittleMaxLfdNr = ""
            + "SELECT MAX(ISNULL(jobs_lfdnr, 0)) AS jobs_lfdnr "
            + "FROM dbo.jobs "
            + "WHERE jobs_mandant = @Mandant";

        /// <summary>
        /// Sql für das Ermitteln der Jobs je Tag.
        /// </summary>
        private const string _SqlErmittleJobsJeTag = ""
            + "SELECT COUNT(*) as jobs_lfdnr, CONVERT(DATE, jobs_startdatum) as jobs_startdatum "
            + "FROM dbo.jobs "
            + "WHERE jobs_mandant = @Mandant AND jobs_startdatum > GETDATE() "
            + "GROUP BY CONVERT(DATE, jobs_startdatum)";

        #endregion

        /// <summary>
        /// Fügt zusätzliche Sql Statements hinzu.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list returns only the mandant column, one row per job of the requested
            // mandant.
            _SqlSelectKurzliste = "SELECT jobs_mandant FROM dbo.jobs WHERE jobs_mandant = @Mandant";
        }

        /// <summary>
        /// Ermittelt die maximale Lfd. Nr. aus der Jobs Tabelle.
        /// </summary>
        /// <returns>Datenobjekt.</returns>
        public int ErmittleErmittleMaxLfdNr(ServerParameter serverParameter)
        {
            // The query aliases MAX(ISNULL(jobs_lfdnr, 0)) as jobs_lfdnr, so its single result row
            // comes back shaped like a Jobs element and the maximum sits in its jobs_lfdnr field.
            var elemente = _FuehreSqlStatementAus(serverParameter, _SqlErmittleMaxLfdNr);

            if (elemente.HatElemente())
            {
                // An aggregate without GROUP BY yields one row, so the first element holds the
                // maximum; with running numbers 3, 8 and 5 for the mandant this returns 8.
                return elemente.First().jobs_lfdnr;
            }

            // When the result collection is empty, callers get 0 instead of an exception from
            // First().
            return 0;
        }

        /// <summary>
        /// Ermittelt zukünftige Jobs je Tag.
        /// </summary>
        /// <returns>Datenobjekt.</returns>
        public IList<JobsJeTag> ErmittleZukuenftigeJobsJeTag(ServerParameter serverParameter)
        {
            // The list is created up front so that an empty result is returned as an empty list,
            // never as null.
            var liste = new List<JobsJeTag>();
            // Each row counts the jobs of one calendar date, with the count aliased into
            // jobs_lfdnr and the date into jobs_startdatum. Only jobs that start strictly after
            // the current server time qualify, so jobs later today count under today's date and
            // those already started do not; jobs at 08:00, 09:30 and 14:00 tomorrow give one row
            // with count 3 and tomorrow's date.
            var elemente = _FuehreSqlStatementAus(serverParameter, _SqlErmittleJobsJeTag);

            if (!elemente.HatElemente())
            {
                return liste;
            }

            // Each aliased row goes through _ErstelleJobsJeTag; the order is whatever the query
            // returns, since it has no ORDER BY.
            liste.AddRange(elemente.Select(_ErstelleJobsJeTag));

            return liste;
        }

        /// <summary>
        /// Erstellt ein JobJeTag aus einem Job.
        /// </summary>
        /// <param name="job">Job.</param>
        /// <returns>JobJeTag.</returns>
        private JobsJeTag _ErstelleJobsJeTag(Jobs job)
        {
            // Reverses the aliasing of the per-day query: jobs_startdatum carries the date and
            // jobs_lfdnr carries the count, not a running number.
            return new JobsJeTag
            {
                Datum = job.jobs_startdatum,
                Anzahl = job.jobs_lfdnr
            };
        }

        /// <summary>
        /// Fügt generierte Sql Statements hinzu.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Single-row, delete and update statements identify a job by jobs_lfdnr, Jobs_formular
            // and jobs_mandant together, and the update leaves these key columns unchanged;
            // _SqlDeleteFuerFilter removes every job of the mandant.
            _SqlSelectAlle = "SELECT * FROM dbo.jobs WHERE jobs_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.jobs "
    + "WHERE jobs_lfdnr = @JobsLfdnr "
    + "  AND Jobs_formular = @JobsFormular "
    + "  AND jobs_mandant = @JobsMandant"; _SqlDelete = "DELETE FROM dbo.jobs "
    + "WHERE jobs_lfdnr = @JobsLfdnr "
    + "  AND Jobs_formular = @JobsFormular "
    + "  AND jobs_mandant = @JobsMandant"; _SqlUpdate = ""
    + " UPDATE dbo.jobs "
    + "   SET jobs_parameter = @JobsParameter,"
    + "       jobs_startdatum = @JobsStartdatum,"
    + "       jobs_status = @JobsStatus,"
    + "       jobs_anlagedatum = @JobsAnlagedatum,"
    + "       jobs_editor = @JobsEditor,"
    + "       jobs_editdat = @JobsEditdat "
    + "WHERE jobs_lfdnr = @JobsLfdnr "
    + "  AND Jobs_formular = @JobsFormular "
    + "  AND jobs_mandant = @JobsMandant"; _SqlInsert = ""
    + "INSERT dbo.jobs ("
    + "    jobs_lfdnr,"
    + "    Jobs_formular,"
    + "    jobs_mandant,"
    + "    jobs_parameter,"
    + "    jobs_startdatum,"
    + "    jobs_status,"
    + "    jobs_anlagedatum,"
    + "    jobs_editor,"
    + "    jobs_editdat"
    + ") VALUES ("
    + "    @JobsLfdnr,"
    + "    @JobsFormular,"
    + "    @JobsMandant,"
    + "    @JobsParameter,"
    + "    @JobsStartdatum,"
    + "    @JobsStatus,"
    + "    @JobsAnlagedatum,"
    + "    @JobsEditor,"
    + "    @JobsEditdat"
    + ")"; _SqlDeleteFuerFilter = "DELETE FROM dbo.jobs WHERE jobs_mandant = @Mandant";
        }

        /// <summary>
        /// Prüft die Schlüsselfelder des übergebenen Datenobjektes.
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt.</param>
        protected override void _PruefeSchluesselFelder(Jobs element)
        {
            // Rejects a blank form name or mandant 0, since the byte field cannot be negative;
            // jobs_lfdnr is not checked, so a running number of 0 passes.
            if (string.IsNullOrWhiteSpace(element.jobs_formular) || element.jobs_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erzeugt ein Datenobjekt aus dem übergebenen Datensatz.
        /// </summary>
        /// <param name="datensatz">Zu konvertierender Datensatz.</param>
        /// <returns>Datenobjekt.</returns>
        public override Jobs ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // The column names must match the SELECT * result, including the capital J in
            // Jobs_formular that the SQL texts use.
            var element = new Jobs();

            element.jobs_lfdnr = _ErmittleWert<int>(datensatz, "jobs_lfdnr");
            element.jobs_formular = _ErmittleWert<string>(datensatz, "Jobs_formular");
            element.jobs_mandant = _ErmittleWert<byte>(datensatz, "jobs_mandant");
            element.jobs_parameter = _ErmittleWert<string>(datensatz, "jobs_parameter");
            element.jobs_startdatum = _ErmittleWert<DateTime>(datensatz, "jobs_startdatum");
            element.jobs_status = _ErmittleWert<byte>(datensatz, "jobs_status");
            element.jobs_anlagedatum = _ErmittleWert<DateTime>(datensatz, "jobs_anlagedatum");
            element.jobs_editor = _ErmittleWert<short>(datensatz, "jobs_editor");
            element.jobs_editdat = _ErmittleWert<DateTime>(datensatz, "jobs_editdat");

            // Sets the Geladen status on every object built from a record.
            element.Status = ElementStatus.Geladen;

            return element;
        }

        /// <summary>
        /// Erstellt eine Parameterliste des übergebenen Datenobjektes für die Speicherung.
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt.</param>
        /// <returns>Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Jobs element)
        {
            // Supplies all nine placeholders of _SqlInsert and _SqlUpdate, so each name here must
            // stay identical to the one in the SQL text.
            return new IDataParameter[] 
            { 
                Abfragen.ErzeugeParameter("@JobsLfdnr", element.jobs_lfdnr),
                Abfragen.ErzeugeParameter("@JobsFormular", element.jobs_formular),
                Abfragen.ErzeugeParameter("@JobsMandant", element.jobs_mandant),
                Abfragen.ErzeugeParameter("@JobsParameter", element.jobs_parameter),
                Abfragen.ErzeugeParameter("@JobsStartdatum", element.jobs_startdatum),
                Abfragen.ErzeugeParameter("@JobsStatus", element.jobs_status),
                Abfragen.ErzeugeParameter("@JobsAnlagedatum", element.jobs_anlagedatum),
                Abfragen.ErzeugeParameter("@JobsEditor", element.jobs_editor),
                Abfragen.ErzeugeParameter("@JobsEditdat", element.jobs_editdat)
            };
        }

        /// <summary>
        /// Erstellt eine Parameterliste des übergebenen Datenobjektes für die Löschung.
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt.</param>
        /// <returns>Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Jobs element)
        {
            // Only the three key columns, matching the WHERE clauses of _SqlDelete and
            // _SqlSelectEinen.
            return new IDataParameter[] 
            { 
                Abfragen.ErzeugeParameter("@JobsLfdnr", element.jobs_lfdnr),
                Abfragen.ErzeugeParameter("@JobsFormular", element.jobs_formular),
                Abfragen.ErzeugeParameter("@JobsMandant", element.jobs_mandant)
            };
        }

        /// <summary>
        /// Setzt die aktuellen Fehlermeldungen für das übergebenen Element.
        /// </summary>
        /// <param name="element">Datenobjekt.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Jobs element)
        {
            // Replaces any earlier messages completely with the result of a fresh JobsPruefung of
            // this element.
            AktuelleFehlermeldungen = new JobsPruefung().Pruefe(element);
        }
    }
}

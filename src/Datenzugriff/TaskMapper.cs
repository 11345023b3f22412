/*
 * Reads and writes rows of the dbo.task table for one tenant by filling in the SQL text, key
 * check, row mapping and parameter arrays that the generic DatenMapper<Task> base class asks for
 * through its overrides. Every statement restricts rows by task_mandant, and the single-row
 * statements also by task_vorgang; these two columns form the key checked in
 * _PruefeSchluesselFelder. Beyond the standard statements it offers a filtered list ordered by
 * task_reihenfolge and a narrow update that only stamps the last run time of one task.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    ///<summary>
    /// Stellt Methoden für die Interaktion mit den Daten des Tasks bereit.
    ///</summary>
    public class TaskMapper : DatenMapper<Task>, ITaskMapper
    {
        /// <summary>
        /// Filtered list query sorted by task_reihenfolge; the &lt;&lt;PlatzhalterWhere&gt;&gt;
        /// token sits between the tenant condition and ORDER BY, so any text put in its place has
        /// to continue the existing WHERE clause.
        /// </summary>
        private string _SqlSelectAlleSortiert;
        /// <summary>
        /// Touches only the last-execution time and the editor fields of one task, so all other
        /// columns keep their stored values.
        /// </summary>
        private string _SqlLetzteausfuehrungUpdate;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Returns only the task_mandant column, one row per task of the tenant.
            _SqlSelectKurzliste = "SELECT task_mandant FROM dbo.task WHERE task_mandant = @Mandant";
            _SqlSelectAlleSortiert = "SELECT * FROM dbo.task WHERE task_mandant = @Mandant <<PlatzhalterWhere>> ORDER BY task_reihenfolge";
            _SqlLetzteausfuehrungUpdate = @"
UPDATE dbo.task
   SET task_letzteausfuehrung = @TaskLetzteausfuehrung,
       task_editor = @TaskEditor,
       task_editdat = GETDATE()
 WHERE task_mandant = @TaskMandant
   AND task_vorgang = @TaskVorgang";
        }

        ///<summary>
        /// Ermittelt die Tasks, die den angegebenen Filterkriterien entsprechen und
        /// sortiert diese nach der Reihenfolge-Spalte
        ///</summary>
        ///<param name="serverParameter">Stellt den Satz mit serverbezogenen Parametern bereit</param>
        ///<param name="filterkriterien">Die zu erfüllenden Bedingungen</param>
        ///<returns>Die vorhandenen Tasks, die den angegebenen Kriterien entsprechen und reihenfolgesortiert sind</returns>
        ///<exception cref="DatenbankZugriffException">Wenn eine Exception beim Laden der Daten auftrat. Die InnerException enthält den Grund.</exception>
        public ObservableCollection<Task> HoleAlleFuerFilterSortiert(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            // Uses the same filtered loading path as the unsorted variant, only with the statement
            // that ends in ORDER BY task_reihenfolge.
            return _HoleAlleFuerFilter(serverParameter, filterkriterien, _SqlSelectAlleSortiert);
        }

        /// <summary>
        /// Stamps the current time as the last execution of task taskVorgang in the caller's
        /// tenant. The server parameter check runs outside the try block, so its exceptions reach
        /// the caller, while a failing update is only logged and the method returns normally. If no
        /// row has that key, the UPDATE changes nothing.
        /// </summary>
        public void SetzeLetzteausfuehrung(ServerParameter serverParameter, int taskVorgang)
        {
            _PruefeServerParameter(serverParameter);
            try
            {
                // Comes from the clock of this process, whereas task_editdat is set by the
                // database server's GETDATE(), so the two columns can come from different clocks.
                var datum = DateTime.Now;
                var parameter = new[]
                                {
                                    Abfragen.ErzeugeParameter("@TaskLetzteausfuehrung", datum),
                                    Abfragen.ErzeugeParameter("@TaskMandant", serverParameter.Mandant),
                                    Abfragen.ErzeugeParameter("@TaskVorgang", taskVorgang),
                                    Abfragen.ErzeugeParameter("@TaskEditor", serverParameter.Editor),
                                };
                Abfragen.FuehreStatementAus(serverParameter, _SqlLetzteausfuehrungUpdate, parameter, CommandType.Text);
            }
            catch (Exception exception)
            {
                // The full exception text, stack trace included, is logged at Error level together
                // with the user id from the server parameters.
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, exception.ToString(), serverParameter.UserId, "IPOS");
            }
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.task WHERE task_mandant = @Mandant";
            _SqlSelectEinen = @"SELECT * FROM dbo.task WHERE task_mandant = @TaskMandant   AND task_vorgang = @TaskVorgang";
            _SqlDelete = @"DELETE FROM dbo.task WHERE task_mandant = @TaskMandant   AND task_vorgang = @TaskVorgang";
            _SqlUpdate = @" UPDATE dbo.task    SET task_vorgang_name = @TaskVorgangName,        task_aktiv = @TaskAktiv,        task_editor = @TaskEditor,        task_editdat = @TaskEditdat,        task_wiederholen = @TaskWiederholen,        task_reihenfolge = @TaskReihenfolge,        task_letzteausfuehrung = @TaskLetzteausfuehrung WHERE task_mandant = @TaskMandant   AND task_vorgang = @TaskVorgang";
            _SqlInsert = @"INSERT dbo.task (task_mandant, task_vorgang, task_vorgang_name, task_aktiv,   task_editor, task_editdat, task_wiederholen, task_reihenfolge,   task_letzteausfuehrung) VALUES (@TaskMandant, @TaskVorgang, @TaskVorgangName, @TaskAktiv,   @TaskEditor, @TaskEditdat, @TaskWiederholen, @TaskReihenfolge,   @TaskLetzteausfuehrung)";
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.task WHERE task_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Task element)
        {
            // Both key parts must be positive; for example task_mandant 1 with task_vorgang 0 is
            // rejected with an ArgumentException that has no message.
            if (element.task_mandant <= 0 || element.task_vorgang <= 0)
            {
                throw new ArgumentException();
            }
        }

        ///<summary>
        /// Erzeugt aus einem IDataRecord ein Task
        ///</summary>
        ///<param name="datensatz">IDataRecord zur Bestimmung der Task-Daten</param>
        ///<returns>Ein neues Task mit den Werten aus der Datenbank</returns>
        ///<exception cref="ArgumentNullException">Wenn datensatz null ist</exception>
        ///<exception cref="ConvertException">Wenn der Inhalt von datensatz nicht konvertiert werden kann</exception>
        public override GlobaleDefinitionen.Task ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // The tenant is read as byte; the task number, editor and order are read as short.
            // task_letzteausfuehrung is a nullable DateTime because a task may never have run.
            // Status Unchanged marks the freshly loaded object as matching the database.
            var vResult = new Task
            {
                task_mandant = _ErmittleWert<byte>(datensatz, "task_mandant"),
                task_vorgang = _ErmittleWert<short>(datensatz, "task_vorgang"),
                task_vorgang_name = _ErmittleWert<string>(datensatz, "task_vorgang_name"),
                task_aktiv = _ErmittleWert<bool>(datensatz, "task_aktiv"),
                task_editor = _ErmittleWert<short>(datensatz, "task_editor"),
                task_editdat = _ErmittleWert<DateTime>(datensatz, "task_editdat"),
                task_wiederholen = _ErmittleWert<bool>(datensatz, "task_wiederholen"),
                task_reihenfolge = _ErmittleWert<short>(datensatz, "task_reihenfolge"),
                task_letzteausfuehrung = _ErmittleWert<DateTime?>(datensatz, "task_letzteausfuehrung"),
                Status = ElementStatus.Unchanged
            };

            return vResult;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Task element)
        {
            var vResult = new[]
                        {
                            Abfragen.ErzeugeParameter("@TaskMandant", element.task_mandant),
                            Abfragen.ErzeugeParameter("@TaskVorgang", element.task_vorgang),
                            Abfragen.ErzeugeParameter("@TaskVorgangName", element.task_vorgang_name),
                            Abfragen.ErzeugeParameter("@TaskAktiv", element.task_aktiv),
                            Abfragen.ErzeugeParameter("@TaskEditor", element.task_editor),
                            Abfragen.ErzeugeParameter("@TaskEditdat", element.task_editdat),
                            Abfragen.ErzeugeParameter("@TaskWiederholen", element.task_wiederholen),
                            Abfragen.ErzeugeParameter("@TaskReihenfolge", element.task_reihenfolge),
                            Abfragen.ErzeugeParameter("@TaskLetzteausfuehrung", element.task_letzteausfuehrung)
                        };
            return vResult;
        }

        /// <summary>
        /// Binds only the two key columns, matching the WHERE clause of _SqlDelete.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Task element)
        {
            var vResult = new[]
                        {
                            Abfragen.ErzeugeParameter("@TaskMandant", element.task_mandant),
                            Abfragen.ErzeugeParameter("@TaskVorgang", element.task_vorgang),
                        };
            return vResult;
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Task element)
        {
            // Each call replaces AktuelleFehlermeldungen with the result of a new TaskPruefung run
            // on the element.
            AktuelleFehlermeldungen = new TaskPruefung().Pruefe(element);
        }
    }
}

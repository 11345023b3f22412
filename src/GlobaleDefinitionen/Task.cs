/*
 * Mirrors one row of table task: a numbered vorgang with its name, active and repeat flags, an
 * ordering value, edit data and the last run time, plus a Status.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle task.
    /// </summary>
    public class Task : IAbbildung
    {
        public byte task_mandant { get; set; }

        public short task_vorgang { get; set; }

        public string task_vorgang_name { get; set; }

        public bool task_aktiv { get; set; }

        public short task_editor { get; set; }

        public DateTime task_editdat { get; set; }

        public bool task_wiederholen { get; set; }

        public short task_reihenfolge { get; set; }

        /// <summary>
        /// This is the only nullable date in the class, so readers must handle null here, while
        /// task_editdat defaults to DateTime.MinValue.
        /// </summary>
        public DateTime? task_letzteausfuehrung { get; set; }

        public ElementStatus Status { get; set; }
    }
}

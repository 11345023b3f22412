/*
 * Holds one jobs row: a form name with its parameter string, a start date, a status byte, and the
 * creation and last-edit stamps. The class stores values only and schedules nothing.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle jobs.
    /// </summary>
    public class Jobs : IAbbildung
    {
        public int jobs_lfdnr { get; set; }

        public string jobs_formular { get; set; }

        public byte jobs_mandant { get; set; }

        public string jobs_parameter { get; set; }

        public DateTime jobs_startdatum { get; set; }

        public byte jobs_status { get; set; }

        public DateTime jobs_anlagedatum { get; set; }

        public short jobs_editor { get; set; }

        public DateTime jobs_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}

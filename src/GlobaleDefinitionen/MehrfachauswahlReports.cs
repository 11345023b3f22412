/*
 * Holds one report job row as settable properties, pairing the job's data with the text name of
 * the user who created it.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Report-Job der Mehrfachauswahl (Tabelle djbv) mit dem anlegenden Benutzer.
    /// </summary>
    public class MehrfachauswahlReports : IAbbildung
    {
        public byte Mandant { get; set; }

        public int JobKey { get; set; }

        public string Benutzer { get; set; }

        public short AnlageUserId { get; set; }

        /// <summary>
        /// StatusNr is the job's own byte status and is separate from the ElementStatus Status
        /// below.
        /// </summary>
        public byte StatusNr { get; set; }

        public string EingFilterkriterien { get; set; }

        public string AusgFilterkriterien { get; set; }

        public string FilterParameterString { get; set; }

        public string Herkunft { get; set; }

        public string ReportTyp { get; set; }

        public string ReportDatei { get; set; }

        public string PreviewDatei { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime Anlagedatum { get; set; }

        public string Meldung { get; set; }

        public ElementStatus Status { get; set; }
    }
}

using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// AbDatum is non-nullable, so an unassigned value holds default(DateTime) rather than null.
    /// </summary>
    public interface IBuchungsparameterUpdateBkorAuswertungsdaten : IBuchungsparameter
    {
        /// <summary>
        /// Der Key der Ausprägung.
        /// </summary>
        int KeyAgru { get; set; }
        /// <summary>
        /// Der Key der Ausprägungsart.
        /// </summary>
        byte KeyAaus { get; set; }
        /// <summary>
        /// Das Datum, ab dem alle Buchungen aktualisiert werden sollen.
        /// </summary>
        DateTime AbDatum { get; set; }
    }
}

using System;

namespace ElvoNex.Datenzugriff
{

    /// <summary>
    /// Buchungsdatum is nullable here, so a caller may leave it unset. Sortiment is passed as a
    /// string key.
    /// </summary>
    public interface IBuchungsparameterDispoVerteilung : IBuchungsparameter
    {
        /// <summary>
        /// Key der Filiale, aus der verteilt werden soll.
        /// </summary>
        int VonKeyFiliale { get; set; }
        /// <summary>
        /// Key der Filiale, in die verteilt werden soll.
        /// </summary>
        int AnKeyFiliale { get; set; }
        /// <summary>
        /// Key der Ausprägung.
        /// </summary>
        int KeyAgru { get; set; }
        /// <summary>
        /// Key der Ausprägungsart.
        /// </summary>
        byte KeyAaus { get; set; }
        /// <summary>
        /// Key des Sortimentes.
        /// </summary>
        String Sortiment { get; set; }
        /// <summary>
        /// Buchungsdatum.
        /// </summary>
        DateTime? Buchungsdatum { get; set; }
        /// <summary>
        /// Lieferschein.
        /// </summary>
        byte Lieferschein { get; set; }
    }
}

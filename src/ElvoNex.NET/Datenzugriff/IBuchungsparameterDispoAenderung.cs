using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterDispoAenderung : IBuchungsparameter
    {
        /// <summary>
        /// Key der Ausprägung.
        /// </summary>
        int KeyAgru { get; set; }
        /// <summary>
        /// Key der Ausprägungsart.
        /// </summary>
        byte KeyAaus { get; set; }
        /// <summary>
        /// Key der Bestellung.
        /// </summary>
        int BestNr { get; set; }
        /// <summary>
        /// Laufende Nummer Bestellung.
        /// </summary>
        int LfdNr { get; set; }
        /// <summary>
        /// Währung.
        /// </summary>
        string Waehrung { get; set; }

        /// <summary>
        /// The article keys, BestNr and LfdNr sit once on the header, and the list holds the
        /// per-position changes.
        /// </summary>
        IList<BuchungsparameterDispoAenderungPosition> Positionen { get; set; }
    }
}

using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// LfdNr is a short here but an int in IBuchungsparameterDispoAenderung. A value taken from
    /// there must fit in a short, which means at most 32767.
    /// </summary>
    public interface IBuchungsparameterDispoEkKonditionen : IBuchungsparameter
    {
        /// <summary>
        /// Key des Mandanten.
        /// </summary>
        int Mandant { get; set; }
        /// <summary>
        /// Key der Bestellkopfes.
        /// </summary>
        int BestNr { get; set; }
        /// <summary>
        /// Key der Artikelausprägung.
        /// </summary>
        int KeyAgru { get; set; }
        /// <summary>
        /// Key der Ausprägungsart.
        /// </summary>
        byte KeyAaus { get; set; }
        /// <summary>
        /// Key der Bestellposition.
        /// </summary>
        short LfdNr { get; set; }
        /// <summary>
        /// Key der Lieferantenwährung.
        /// </summary>
        string Waehrung { get; set; }

        IList<BuchungsparameterDispoEkKonditionenPosition> Positionen { get; set; }
    }
}

using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Mandant is an int and Editor a short, the same widths as in
    /// IBuchungsparameterLagerRetourenFilialverschiebung.
    /// </summary>
    public interface IBuchungsparameterMengenKorrekturFuerLagerRetoure : IBuchungsparameter
    {
        /// <summary>
        /// Key des Mandanten.
        /// </summary>
        int Mandant { get; set; }
        /// <summary>
        /// Key des Editor-Users.
        /// </summary>
        short Editor { get; set; }

        IList<BuchungMengenKorrekturFuerLagerRetourenPosition> Positionen { get; set; }
    }
}

using System;

namespace GlobaleDefinitionen.Basis.Backend
{
    /// <summary>
    /// Liefert Datum und Uhrzeit für das Backend.
    /// </summary>
    public static class DatumsHelper
    {
        /// <summary>
        /// Das aktuelle Datum mit Uhrzeit.
        /// </summary>
        public static DateTime Jetzt()
        {
            return DateTime.Now;
        }
    }
}

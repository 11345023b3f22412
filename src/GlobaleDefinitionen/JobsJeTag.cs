using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Anzahl der Jobs, die an einem Tag starten.
    /// </summary>
    public class JobsJeTag
    {
        public DateTime Datum { get; set; }

        public int Anzahl { get; set; }
    }
}

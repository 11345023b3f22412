/*
 * A search hit carrying four of Prae's properties with the same names and types, including the
 * required prae_ab and the nullable prae_bis.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (PraeSucheAdapter).
    /// </summary>
    public class PraeSuche : IAbbildung
    {
        public string prae_praemie { get; set; }

        public string prae_bez { get; set; }

        public DateTime prae_ab { get; set; }

        public DateTime? prae_bis { get; set; }

        public ElementStatus Status { get; set; }
    }
}

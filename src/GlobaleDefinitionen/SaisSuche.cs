/*
 * A search hit whose jzkz_jzkz byte and jzkz_bez sit beside the sais values. sais_von is required,
 * and no sais_bis is carried, so only the start date is available.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (SaisSucheAdapter).
    /// </summary>
    public class SaisSuche : IAbbildung
    {
        public short sais_key_saison { get; set; }

        public byte sais_saison { get; set; }

        public string sais_bez { get; set; }

        public DateTime sais_von { get; set; }

        public byte jzkz_jzkz { get; set; }

        public string jzkz_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}

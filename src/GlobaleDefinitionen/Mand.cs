using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle mand.
    /// </summary>
    public class Mand : IAbbildung
    {
        public byte mand_mandant { get; set; }

        public string mand_kurz { get; set; }

        public byte mand_gebe { get; set; }

        public ElementStatus Status { get; set; }
    }
}

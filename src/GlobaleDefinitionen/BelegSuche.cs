using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Kassenbon (Beleg) mit Datum und Summe seiner Positionen, gefunden über die Bonnummer.
    /// </summary>
    public class BelegSuche : IAbbildung
    {
        public byte kabp_mandant { get; set; }

        public int kabp_key_fili { get; set; }

        public byte kabp_kasse { get; set; }

        public int kabp_bonnr { get; set; }

        public DateTime? kabp_editdat { get; set; }

        public decimal? kabp_vkist_gesamt { get; set; }

        public ElementStatus Status { get; set; }
    }
}

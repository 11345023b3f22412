/*
 * Einstellung carries data only and, unlike the other rows, has no edit date. On a new instance
 * einst_ist_sichtbar starts false and Status starts Neu, enum value 0.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle einstellung.
    /// </summary>
    public class Einstellung : IAbbildung
    {
        public string einst_bez { get; set; }

        public string einst_control { get; set; }

        public short einst_editor { get; set; }

        public byte einst_mandant { get; set; }

        public bool einst_ist_sichtbar { get; set; }

        public ElementStatus Status { get; set; }
    }
}

/*
 * Holds one liso row: a land text, two code strings and the bool liso_eu, which reads false unless
 * set.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle liso.
    /// </summary>
    public class Liso : IAbbildung
    {
        public string liso_land_bez { get; set; }

        public string liso_iso_code_2 { get; set; }

        public string liso_iso_code_3 { get; set; }

        public bool liso_eu { get; set; }

        public ElementStatus Status { get; set; }
    }
}

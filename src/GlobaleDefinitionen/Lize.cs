/*
 * Holds one lize row; both counts are bytes, so each caps at 255, and the licensed modules come as
 * one string.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle lize.
    /// </summary>
    public class Lize : IAbbildung
    {
        public byte lize_mandant { get; set; }

        public byte lize_anzahl_filialen { get; set; }

        public byte lize_anzahl_kassen { get; set; }

        public string lize_lizenzierte_module { get; set; }

        public ElementStatus Status { get; set; }
    }
}

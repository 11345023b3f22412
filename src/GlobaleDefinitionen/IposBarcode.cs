/*
 * Splits a 13-character barcode into its four numeric fields by fixed offsets. The constructor
 * trims the input, checks it with IstGueltig and parses only when the check passes. Otherwise all
 * four properties stay 0, so callers should test IstGueltig before reading them.
 */
using System.Globalization;
using System.Linq;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein von IPOS erzeugter Barcode aus 13 Ziffern: Mandant (2), Artikelschlüssel (7),
    /// Ausführungsschlüssel (2) und Größenposition (2).
    /// </summary>
    public class IposBarcode
    {
        private const int _Laenge = 13;

        private readonly string _Barcode;

        public IposBarcode(string barcode)
        {
            // Null becomes empty, so IstGueltig fails instead of throwing.
            _Barcode = (barcode ?? string.Empty).Trim();
            if (IstGueltig())
            {
                // Example: "0112345670305" gives Mandant 1, KeyAgru 1234567, KeyAaus 3, PosRef 5.
                // Two digits never exceed 99, so byte.Parse cannot overflow.
                Mandant = byte.Parse(_Barcode.Substring(0, 2), CultureInfo.InvariantCulture);
                KeyAgru = int.Parse(_Barcode.Substring(2, 7), CultureInfo.InvariantCulture);
                KeyAaus = byte.Parse(_Barcode.Substring(9, 2), CultureInfo.InvariantCulture);
                PosRef = byte.Parse(_Barcode.Substring(11, 2), CultureInfo.InvariantCulture);
            }
        }

        public byte Mandant { get; private set; }

        public int KeyAgru { get; private set; }

        public byte KeyAaus { get; private set; }

        public byte PosRef { get; private set; }

        /// <summary>
        /// Gültig ist ein Barcode aus genau 13 Ziffern.
        /// </summary>
        public bool IstGueltig()
        {
            // Compares with '0' to '9' directly, so digits from other Unicode scripts fail, unlike
            // char.IsDigit.
            return _Barcode.Length == _Laenge && _Barcode.All(z => z >= '0' && z <= '9');
        }
    }
}

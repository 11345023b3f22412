/*
 * Booking parameters for a return receipt. The nullable BuchDatum may stay unset, and RetourenKeys
 * holds all keys in one string.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterZugangFuerRetoure : IBuchungsparameterZugangFuerRetoure
    {
        public Nullable<DateTime> BuchDatum { get; set; }
        public decimal Gutschrift { get; set; }
        public int Lieferantenantwort { get; set; }
        public int KeyFiliBestand { get; set; }
        public bool BestandGebucht { get; set; }
        public bool Kundeinformiert { get; set; }
        public string RetourenKeys { get; set; }
    }
}

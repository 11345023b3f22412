/*
 * Property bag of PcName, a Lieferschein byte and a flag, with no positions list and no equality
 * members.
 */
using ElvoNex_GlobaleDefinitionen_Basis_Backend.BasisEnums;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterVerteilung : IBuchungsparameterVerteilung
    {
        public string PcName { get; set; }
        public byte Lieferschein { get; set; }
        public bool NegativerBestandErlaubt { get; set; }
    }
}

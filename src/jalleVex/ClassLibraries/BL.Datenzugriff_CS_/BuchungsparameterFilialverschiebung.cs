/*
 * Property bag with PcName, a Lieferschein byte, a flag and a Positionen list that stays null
 * until assigned; it has no equality members, so instances compare by reference.
 */
using ElvoNex_GlobaleDefinitionen_Basis_Backend.BasisEnums;
using GlobaleDefinitionen;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterFilialverschiebung : IBuchungsparameterFilialverschiebung
    {
        public string PcName { get; set; }
        public byte Lieferschein { get; set; }
        public bool NegativerBestandErlaubt { get; set; }
        public IList<BuchungFilialverschiebungPosition> Positionen { get; set; }
    }
}

/*
 * Property bag with PcName, a Lieferschein byte and a Positionen list that stays null until
 * assigned; it has no equality members.
 */
using ElvoNex_GlobaleDefinitionen_Basis_Backend.BasisEnums;
using GlobaleDefinitionen;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterTranfereingang : IBuchungsparameterTransfereingang
    {
        public string PcName { get; set; }
        public byte Lieferschein { get; set; }
        public IList<BuchungTransfereingangPosition> Positionen { get; set; }
    }
}

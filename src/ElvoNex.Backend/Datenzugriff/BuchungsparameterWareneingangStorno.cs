/*
 * Plain settable data behind IBuchungsparameterWareneingangStorno; the class defines no equality
 * of its own, so two instances compare by reference.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterWareneingangStorno : IBuchungsparameterWareneingangStorno
    {
        public byte Mandant { get; set; }
        public Int32 Editor { get; set; }
        public Int32 KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public Int32 KeyFili { get; set; }
        public String Sortiment { get; set; }
        public byte DjLieferschein { get; set; }
        public String BkorReferenz { get; set; }
        public Int32 KeyPers { get; set; }
    }
}

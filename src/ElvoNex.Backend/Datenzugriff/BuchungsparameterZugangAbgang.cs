/*
 * Plain settable data behind IBuchungsparameterZugangAbgang with no equality of its own. Its
 * Editor is an Int16, unlike the Int32 Editor of the goods-receipt parameters.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterZugangAbgang : IBuchungsparameterZugangAbgang
    {
        public byte Mandant { get; set; }
        public Int16 Editor { get; set; }
        public Int32 KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public Int32 KeyFili { get; set; }
        public byte Buchart { get; set; }
        public String Sortiment { get; set; }
        public String Memo { get; set; }
        public DateTime Buchdatum { get; set; }
        public byte DjLieferschein { get; set; }
        public bool Bridge { get; set; }
        public string Buchgrund { get; set; }
    }
}

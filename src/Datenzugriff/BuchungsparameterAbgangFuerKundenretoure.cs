/*
 * Settable inputs for AbgangFuerKundenretoure; AusfuehrerAbgangFuerKundenretoure sends each member
 * as one stored-procedure parameter, KeyPosRef under the name @viPosRef, while Mandant and Editor
 * come from ServerParameter instead.
 */
namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterAbgangFuerKundenretoure : IBuchungsparameterAbgangFuerKundenretoure
    {
        #region IBuchungsparameterAbgangFuerKundenretoure Members

        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public int KeyFili { get; set; }
        public byte KeyPosRef { get; set; }
        public int Menge { get; set; }
        public decimal VkIst { get; set; }
        public decimal EkNetto { get; set; }
        public decimal EkBrutto { get; set; }
        public int KeyPers { get; set; }
        public int KeyKund { get; set; }
        public string BonNr { get; set; }

        #endregion
    }
}

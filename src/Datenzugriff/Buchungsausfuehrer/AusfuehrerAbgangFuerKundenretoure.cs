/*
 * Executes the stored procedure dbo.Sp_AbgangFuerKundenretoure as an SpAusfuehrer subclass with
 * BuchungsergebnisAbgangFuerKundenretoure as its result type. _SetzeSpAufruf stores the procedure
 * name in _SpAufruf. _ErzeugeParameter turns the server context and an
 * IBuchungsparameterAbgangFuerKundenretoure into the ordered parameter array for the call.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerAbgangFuerKundenretoure : SpAusfuehrer<IBuchungsparameterAbgangFuerKundenretoure, BuchungsergebnisAbgangFuerKundenretoure>, IAusfuehrerAbgangFuerKundenretoure
    {
        #region Konstruktoren

        /// <summary>
        /// Each constructor only forwards to the matching base constructor, taking nothing, a
        /// database access or a query executor.
        /// </summary>
        public AusfuehrerAbgangFuerKundenretoure()
        {
        }

        public AusfuehrerAbgangFuerKundenretoure(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }

        public AusfuehrerAbgangFuerKundenretoure(IAbfragenAusfuehrer abfrage) : base(abfrage)
        {
        }

        #endregion

        #region Overrides of SpAusfuehrer<IBuchungsparameterAbgangFuerKundenretoure,BuchungsergebnisAbgangFuerKundenretoure>

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.Sp_AbgangFuerKundenretoure";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterAbgangFuerKundenretoure buchungsparameter)
        {
            // Mandant and Editor come from serverParameter and the rest from the booking
            // parameters, each wrapped by _Abfrage.ErzeugeParameter. KeyPosRef is sent as
            // @viPosRef, so renaming either the property or the procedure parameter means changing
            // this line too.
            return new[]
                       {
                           _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                           _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                           _Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
                           _Abfrage.ErzeugeParameter("@viKeyAaus", buchungsparameter.KeyAaus),
                           _Abfrage.ErzeugeParameter("@viKeyFili", buchungsparameter.KeyFili),
                           _Abfrage.ErzeugeParameter("@viPosRef", buchungsparameter.KeyPosRef),
                           _Abfrage.ErzeugeParameter("@viMenge", buchungsparameter.Menge),
                           _Abfrage.ErzeugeParameter("@vnVkIst", buchungsparameter.VkIst),
                           _Abfrage.ErzeugeParameter("@vnEkNetto", buchungsparameter.EkNetto),
                           _Abfrage.ErzeugeParameter("@vnEkBrutto", buchungsparameter.EkBrutto),
                           _Abfrage.ErzeugeParameter("@viKeyPers", buchungsparameter.KeyPers),
                           _Abfrage.ErzeugeParameter("@viKeyKund", buchungsparameter.KeyKund),
                           _Abfrage.ErzeugeParameter("@viBonNr", buchungsparameter.BonNr)
                       };
        }
        #endregion

    }
}

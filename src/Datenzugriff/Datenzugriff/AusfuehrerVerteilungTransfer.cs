/*
 * Configures the Verteilung executor for dbo.SWR_Warenbewegung_Transfer_Ausg_IPOS. Row mapping and
 * error collection come from AusfuehrerVerteilungBasis. Its parameter list matches
 * AusfuehrerVerteilung, except that the Lieferschein value is sent as @viKzLieferscheinDruck.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerVerteilungTransfer : AusfuehrerVerteilungBasis
    {
        public AusfuehrerVerteilungTransfer() { }
        public AusfuehrerVerteilungTransfer(IDbZugriff dbZugriff) : base(dbZugriff) { }
        public AusfuehrerVerteilungTransfer(IDbZugriff dbZugriff, IErrorCodeUebersetzer uebersetzer) : base(dbZugriff, uebersetzer) { }

        public AusfuehrerVerteilungTransfer(IAbfragenAusfuehrer abfrage) : base(abfrage) { }
        public AusfuehrerVerteilungTransfer(IAbfragenAusfuehrer abfrage, IErrorCodeUebersetzer uebersetzer) : base(abfrage, uebersetzer) { }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterVerteilung buchungsparameter)
        {
            // @vlErstverteilung is fixed at true whatever the booking parameters hold. The
            // Lieferschein value goes out under the Kz-prefixed name, which differs from
            // AusfuehrerVerteilung.
            return new IDataParameter[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@vcPcName", buchungsparameter.PcName),
                _Abfrage.ErzeugeParameter("@viKzLieferscheinDruck", buchungsparameter.Lieferschein),
                _Abfrage.ErzeugeParameter("@vlNegativerBestandErlaubt",
                    buchungsparameter.NegativerBestandErlaubt),
                _Abfrage.ErzeugeParameter("@vlErstverteilung", true)
            };
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Warenbewegung_Transfer_Ausg_IPOS";
        }
    }
}

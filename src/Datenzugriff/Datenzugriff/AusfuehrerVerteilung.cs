/*
 * Configures a Verteilung booking executor. It names the procedure dbo.SWR_Warenbewegung_IPOS and
 * builds its six parameters, while row mapping and error collection come from
 * AusfuehrerVerteilungBasis. Unlike AusfuehrerVerteilungTransfer, it sends the Lieferschein value
 * under @viLieferschein.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerVerteilung : AusfuehrerVerteilungBasis
    {
        public AusfuehrerVerteilung() { }
        public AusfuehrerVerteilung(IDbZugriff dbZugriff) : base(dbZugriff) { }
        public AusfuehrerVerteilung(IDbZugriff dbZugriff, IErrorCodeUebersetzer uebersetzer) : base(dbZugriff,
            uebersetzer)
        {
        }

        public AusfuehrerVerteilung(IAbfragenAusfuehrer abfrage) : base(abfrage) { }
        public AusfuehrerVerteilung(IAbfragenAusfuehrer abfrage, IErrorCodeUebersetzer uebersetzer) : base(abfrage, uebersetzer) { }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterVerteilung buchungsparameter)
        {
            // Mandant and Editor come from the server parameters and the rest from the booking
            // parameters. @vlErstverteilung is always sent as true, so no caller can switch it
            // off.
            return new IDataParameter[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@vcPcName", buchungsparameter.PcName),
                _Abfrage.ErzeugeParameter("@viLieferschein", buchungsparameter.Lieferschein),
                _Abfrage.ErzeugeParameter("@vlNegativerBestandErlaubt",
                    buchungsparameter.NegativerBestandErlaubt),
                _Abfrage.ErzeugeParameter("@vlErstverteilung", true)
            };
        }

        protected override void _SetzeSpAufruf()
        {
            // This is the only place this class chooses which dbo routine it targets.
            _SpAufruf = "dbo.SWR_Warenbewegung_IPOS";
        }
    }
}

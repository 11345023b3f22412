/*
 * Configures a ZugangAbgang booking by naming dbo.Sp_Sort_Zugang_Abgang and building its twelve
 * parameters. It overrides no Execute and prepares no temporary table, so the inherited path of
 * SpAusfuehrerMitErgebnisErrorCode drives the call. The constructors only hand the database access
 * and an optional error-code translator to the base.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerZugangAbgang :
        SpAusfuehrerMitErgebnisErrorCode<IBuchungsparameterZugangAbgang, BuchungsergebnisZugangAbgang>,
        IAusfuehrerZugangAbgang
    {
        /// <summary>
        /// The parameterless constructor passes nothing to the base.
        /// </summary>
        public AusfuehrerZugangAbgang() { }
        public AusfuehrerZugangAbgang(IDbZugriff dbZugriff) : base(dbZugriff) { }
        public AusfuehrerZugangAbgang(IDbZugriff dbZugriff, IErrorCodeUebersetzer uebersetzer) : base(dbZugriff, uebersetzer) { }

        public AusfuehrerZugangAbgang(IAbfragenAusfuehrer abfrage) : base(abfrage) { }
        public AusfuehrerZugangAbgang(IAbfragenAusfuehrer abfrage, IErrorCodeUebersetzer uebersetzer) : base(abfrage, uebersetzer) { }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.Sp_Sort_Zugang_Abgang";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter,
            IBuchungsparameterZugangAbgang buchungsparameter)
        {
            // Buchart, Buchgrund and Memo travel unchanged from the booking parameters, and Bridge
            // goes out as @vlBridge. Unlike the Wareneingang calls, no @vcBkorReferenz entry is
            // sent.
            var parameter = new[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
                _Abfrage.ErzeugeParameter("@viKeyAaus", buchungsparameter.KeyAaus),
                _Abfrage.ErzeugeParameter("@viKeyFili", buchungsparameter.KeyFili),
                _Abfrage.ErzeugeParameter("@viBuchart", buchungsparameter.Buchart),
                _Abfrage.ErzeugeParameter("@vcSortiment", buchungsparameter.Sortiment),
                _Abfrage.ErzeugeParameter("@vcMemo", buchungsparameter.Memo),
                _Abfrage.ErzeugeParameter("@vdBuchdatum", buchungsparameter.Buchdatum),
                _Abfrage.ErzeugeParameter("@viDJLieferschein", buchungsparameter.DjLieferschein),
                _Abfrage.ErzeugeParameter("@vlBridge", buchungsparameter.Bridge),
                _Abfrage.ErzeugeParameter("@vcBuchgrund", buchungsparameter.Buchgrund)
            };
            return parameter;
        }
    }
}

/*
 * Runs the stored procedure dbo.Sp_etikett_job through the generic SpAusfuehrer base by filling in
 * its two hooks: _SetzeSpAufruf names the procedure and _ErzeugeParameter builds the parameter
 * list. Each parameter value comes either from the ServerParameter (Mandant, Editor) or from the
 * IBuchungsparameterDruckjobsEtiketten request, and the result type holds a FehlerObjekt.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerDruckjobsEtiketten : SpAusfuehrer<IBuchungsparameterDruckjobsEtiketten, BuchungsergebnisDruckjobsEtiketten>, IAusfuehrerDruckjobsEtiketten
    {
        /// <summary>
        /// Leaves all setup to the parameterless constructor of the base class.
        /// </summary>
        public AusfuehrerDruckjobsEtiketten()
        {
        }

        /// <summary>
        /// Passes the database access on to the base class; the next constructor passes a ready
        /// IAbfragenAusfuehrer instead.
        /// </summary>
        public AusfuehrerDruckjobsEtiketten(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        public AusfuehrerDruckjobsEtiketten(IAbfragenAusfuehrer abfrage)
            : base(abfrage)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.Sp_etikett_job";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter    serverParameter, IBuchungsparameterDruckjobsEtiketten buchungsparameter)
        {
            // Fourteen entries, each pairing an @-prefixed name with a value; @Mandant and @Userid
            // are taken from serverParameter, and the other twelve come from the request.
            IDataParameter[] parameter =
            {
                _Abfrage.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@KeyAgru", buchungsparameter.KeyAgru),
                _Abfrage.ErzeugeParameter("@KeyAaus", buchungsparameter.KeyAaus),
                _Abfrage.ErzeugeParameter("@KeyFili", buchungsparameter.KeyFili),
                _Abfrage.ErzeugeParameter("@PosRef", buchungsparameter.PosRef),
                _Abfrage.ErzeugeParameter("@Menge", buchungsparameter.Menge),
                _Abfrage.ErzeugeParameter("@Userid", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@BuchArt", buchungsparameter.BuchArt),
                _Abfrage.ErzeugeParameter("@PreisDatum", buchungsparameter.PreisDatum),
                _Abfrage.ErzeugeParameter("@Aktion", buchungsparameter.Aktion),
                _Abfrage.ErzeugeParameter("@Ettyp", buchungsparameter.Ettyp),
                _Abfrage.ErzeugeParameter("@DruckTyp", buchungsparameter.DruckTyp),
                _Abfrage.ErzeugeParameter("@MaxDjobNr", buchungsparameter.MaxDjobNr),
                _Abfrage.ErzeugeParameter("@KeyKund", buchungsparameter.KeyKund),
            };

            return parameter;
        }
    }
}

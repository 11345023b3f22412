/*
 * Runs the stored procedure dbo.CreateArtikelEtiketten through the SpAusfuehrer base, which gets
 * the procedure name from _SetzeSpAufruf and the parameters from _ErzeugeParameter. The parameters
 * are built from ServerParameter and an IBuchungsparameterDruckjobsEtikettenBestand request.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerDruckjobsEtikettenBestand : SpAusfuehrer<IBuchungsparameterDruckjobsEtikettenBestand, BuchungsergebnisDruckjobsEtikettenBestand>, IAusfuehrerDruckjobsEtikettenBestand
    {
        public AusfuehrerDruckjobsEtikettenBestand()
        {
        }

        /// <summary>
        /// Passes the database access to the base; the next constructor passes an
        /// IAbfragenAusfuehrer instead.
        /// </summary>
        public AusfuehrerDruckjobsEtikettenBestand(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        public AusfuehrerDruckjobsEtikettenBestand(IAbfragenAusfuehrer abfrage)
            : base(abfrage)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.CreateArtikelEtiketten";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter    serverParameter, IBuchungsparameterDruckjobsEtikettenBestand buchungsparameter)
        {
            // Eight parameters: the first six carry the vi prefix in their names, while @MaxDjobNr
            // and @EtikettenTyp do not. @viMandant and @viUserid come from serverParameter and the
            // other six from the request; no KeyFili, PosRef, Menge or KeyKund is passed.
            IDataParameter[] parameter =
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
                _Abfrage.ErzeugeParameter("@viKeyAaus", buchungsparameter.KeyAaus),
                _Abfrage.ErzeugeParameter("@viUserid", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@viBestandsarten", buchungsparameter.Bestandsarten),
                _Abfrage.ErzeugeParameter("@viDruckTyp", buchungsparameter.DruckTyp),
                _Abfrage.ErzeugeParameter("@MaxDjobNr", buchungsparameter.MaxDjobNr),
                _Abfrage.ErzeugeParameter("@EtikettenTyp", buchungsparameter.EtikettenTyp)
            };

            return parameter;
        }
    }
}

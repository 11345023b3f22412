/*
 * Calls a stored procedure with six scalar values: Mandant, the editor, two keys, a print type and
 * a maximum job number. It adds no steps of its own and leaves running the call and building the
 * result to SpAusfuehrer.
 */
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerDruckjobsKarteikarten :
        SpAusfuehrer<IBuchungsparameterDruckjobsKarteikarten, BuchungsergebnisDruckjobsKarteikarten>,
        IAusfuehrerDruckjobsKarteikarten
    {
        #region "Konstruktoren"

        public AusfuehrerDruckjobsKarteikarten() : base()
        {
        }

        public AusfuehrerDruckjobsKarteikarten(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }

        public AusfuehrerDruckjobsKarteikarten(IAbfragenAusfuehrer abfrage) : base(abfrage)
        {
        }

        #endregion

        #region "Geschützte Methoden"

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SP_KARTKARTEART_JOB";
        }

        protected override IDataParameter[] _ErzeugeParameter(
            GlobaleDefinitionen.ServerParameter serverParameter,
            IBuchungsparameterDruckjobsKarteikarten buchungsparameter)
        {
            var parameter = new[]
            {
                _Abfrage.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@Userid", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@KeyAgru", buchungsparameter.KeyAgru),
                _Abfrage.ErzeugeParameter("@KeyAaus", buchungsparameter.KeyAaus),
                _Abfrage.ErzeugeParameter("@DruckTyp", buchungsparameter.DruckTyp),
                _Abfrage.ErzeugeParameter("@MaxDjobNr", buchungsparameter.MaxDjobNr)
            };

            return parameter;
        }

        #endregion
    }
}

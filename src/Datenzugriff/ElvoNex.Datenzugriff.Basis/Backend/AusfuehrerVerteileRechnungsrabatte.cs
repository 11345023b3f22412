/*
 * Supplies the stored procedure name dbo.SWR_Verteile_Rechnungsrabatte and its three parameters
 * for a call that the inherited base class runs. The result type carries only a Buchungsfehler.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerVerteileRechnungsrabatte :
        SpAusfuehrerMitErgebnisErrorCode<IBuchungsparameterVerteileRechnungsrabatte,
            BuchungsergebnisVerteileRechnungsrabatte>, IAusfuehrerVerteileRechnungsrabatte
    {
        public AusfuehrerVerteileRechnungsrabatte()
        {
        }

        public AusfuehrerVerteileRechnungsrabatte(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        public AusfuehrerVerteileRechnungsrabatte(IAbfragenAusfuehrer abfrage)
            : base(abfrage)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            // Overridden hook; the value set here names the schema-qualified procedure that the
            // call targets.
            _SpAufruf = "dbo.SWR_Verteile_Rechnungsrabatte";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter,
            IBuchungsparameterVerteileRechnungsrabatte buchungsparameter)
        {
            // Mandant comes from the server parameters and both keys come from the booking
            // parameters. The names must match the procedure's declared parameters.
            return new IDataParameter[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viKeyIvod", buchungsparameter.KeyIvod),
                _Abfrage.ErzeugeParameter("@viKeyIvok", buchungsparameter.KeyIvok)
            };
        }
    }
}

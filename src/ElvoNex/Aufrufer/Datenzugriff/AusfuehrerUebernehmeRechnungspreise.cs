/*
 * Calls a stored procedure that takes over invoice prices, using the inherited
 * SpAusfuehrerMitErgebnisErrorCode base to run it and build the result. The class contributes only
 * the procedure name and the parameter mapping.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerUebernehmeRechnungspreise : SpAusfuehrerMitErgebnisErrorCode<IBuchungsparameterUebernehmeRechnungspreise, BuchungsergebnisUebernehmeRechnungspreise>, IAusfuehrerUebernehmeRechnungspreise
    {
        public AusfuehrerUebernehmeRechnungspreise()
        {
        }

        public AusfuehrerUebernehmeRechnungspreise(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        public AusfuehrerUebernehmeRechnungspreise(IAbfragenAusfuehrer abfrage)
            : base(abfrage)
        {
        }

        /// <summary>
        /// Sets the procedure name read by the inherited execution path.
        /// </summary>
        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Uebernehme_Rechnungspreise";
        }

        /// <summary>
        /// Passes the client from the server parameters and three values from the booking
        /// parameters. Unlike the other executors here, it sends no editor.
        /// </summary>
        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterUebernehmeRechnungspreise buchungsparameter)
        {
            return new[]
                       {
                           _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                           _Abfrage.ErzeugeParameter("@viKeyIvod", buchungsparameter.KeyIvod),
                           _Abfrage.ErzeugeParameter("@viKeyIvok", buchungsparameter.KeyIvok),
                           _Abfrage.ErzeugeParameter("@vlRabatteInArtikel", buchungsparameter.RabatteInArtikel)
                       };
        }
    }
}

/*
 * Sends one return-booking line to a stored procedure through the generic SpAusfuehrer base, which
 * runs the call and produces BuchungsergebnisRuecknahme. The class only chooses the procedure and
 * maps the booking values to named procedure parameters. It has no temporary table, row mapping or
 * error translation of its own.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerRuecknahme : SpAusfuehrer<IBuchungsparameterRuecknahme, BuchungsergebnisRuecknahme>, IAusfuehrerRuecknahme
    {
        public AusfuehrerRuecknahme()
        {
        }

        public AusfuehrerRuecknahme(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        public AusfuehrerRuecknahme(IAbfragenAusfuehrer abfrage)
            : base(abfrage)
        {
        }

        /// <summary>
        /// Sets the procedure name the inherited execution path uses for this type.
        /// </summary>
        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.Sp_Ruecknahme";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterRuecknahme buchungsparameter)
        {
            return new[]
                       {
                           _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                           _Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
                           _Abfrage.ErzeugeParameter("@viKeyAaus", buchungsparameter.KeyAaus),
                           _Abfrage.ErzeugeParameter("@viKeyFili", buchungsparameter.KeyFili),
                           _Abfrage.ErzeugeParameter("@viPosRef", buchungsparameter.KeyPosRef),
                           _Abfrage.ErzeugeParameter("@viArtkz", buchungsparameter.Artkz),
                           _Abfrage.ErzeugeParameter("@vnMenge", buchungsparameter.Menge),
                           _Abfrage.ErzeugeParameter("@vnVkAkt", buchungsparameter.VkAkt),
                           _Abfrage.ErzeugeParameter("@vnVkIst", buchungsparameter.VkIst),
                           _Abfrage.ErzeugeParameter("@vcWetter", buchungsparameter.Wetter),
                           _Abfrage.ErzeugeParameter("@vdBuchDatum", buchungsparameter.BuchDatum),
                           _Abfrage.ErzeugeParameter("@viKeyPers", buchungsparameter.KeyPers),
                           _Abfrage.ErzeugeParameter("@viKeyKund", buchungsparameter.KeyKund),
                           _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                           _Abfrage.ErzeugeParameter("@vcWaehrung", buchungsparameter.Waehrung),
                           _Abfrage.ErzeugeParameter("@viBonNr", buchungsparameter.BonNr),
                           _Abfrage.ErzeugeParameter("@vcReferenz", buchungsparameter.Referenz),
                           _Abfrage.ErzeugeParameter("@vcRedGru", buchungsparameter.RedGru),
                           _Abfrage.ErzeugeParameter("@vcReklGru", buchungsparameter.ReklGru),
                           _Abfrage.ErzeugeParameter("@viKasse", buchungsparameter.Kasse),
                           _Abfrage.ErzeugeParameter("@viKeyKast", buchungsparameter.KeyKast),
                           _Abfrage.ErzeugeParameter("@viBonPos", buchungsparameter.BonPos),
                           _Abfrage.ErzeugeParameter("@vnAgruPrwert", buchungsparameter.AgruPrwert),
                           _Abfrage.ErzeugeParameter("@vcAgruPrae", buchungsparameter.AgruPrae),
                           _Abfrage.ErzeugeParameter("@viAgruPrStatus", buchungsparameter.AgruPrStatus)

                       };
        }
    }
}

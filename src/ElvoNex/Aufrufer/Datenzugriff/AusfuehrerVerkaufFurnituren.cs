/*
 * Sends one furniture sale line to a stored procedure through the generic SpAusfuehrer base, which
 * runs the call and yields BuchungsergebnisVerkaufFurnituren. Only the procedure name and the
 * mapping of booking values to named parameters are defined here. There is no temporary table,
 * result mapping or error translation.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerVerkaufFurnituren : SpAusfuehrer<IBuchungsparameterVerkaufFurnituren, BuchungsergebnisVerkaufFurnituren>, IAusfuehrerVerkaufFurnituren
    {
        public AusfuehrerVerkaufFurnituren()
        {
        }

        public AusfuehrerVerkaufFurnituren(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        public AusfuehrerVerkaufFurnituren(IAbfragenAusfuehrer abfrage)
            : base(abfrage)
        {
        }

        /// <summary>
        /// Sets the procedure name used by the inherited executor for this type.
        /// </summary>
        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.Sp_impVerkaufFurn";
        }

        /// <summary>
        /// Builds 20 parameters. Client and editor come from the server parameters and the other 18
        /// come from the booking parameters, each passed unchanged. The list is the return-booking
        /// set minus KeyAaus, the position reference, Artkz, Waehrung and ReklGru, and it lists
        /// BonNr after KeyKast rather than after Waehrung. Adding a parameter means adding a
        /// matching property to the booking parameter interface and a matching name expected by the
        /// procedure.
        /// </summary>
        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterVerkaufFurnituren buchungsparameter)
        {
            return new[]
                       {
                           _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                           _Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
                           _Abfrage.ErzeugeParameter("@viKeyFili", buchungsparameter.KeyFili),
                           _Abfrage.ErzeugeParameter("@vnMenge", buchungsparameter.Menge),
                           _Abfrage.ErzeugeParameter("@vnVkAkt", buchungsparameter.VkAkt),
                           _Abfrage.ErzeugeParameter("@vnVkIst", buchungsparameter.VkIst),
                           _Abfrage.ErzeugeParameter("@vcWetter", buchungsparameter.Wetter),
                           _Abfrage.ErzeugeParameter("@vdBuchDatum", buchungsparameter.BuchDatum),
                           _Abfrage.ErzeugeParameter("@viKeyPers", buchungsparameter.KeyPers),
                           _Abfrage.ErzeugeParameter("@viKeyKund", buchungsparameter.KeyKund),
                           _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                           _Abfrage.ErzeugeParameter("@vcReferenz", buchungsparameter.Referenz),
                           _Abfrage.ErzeugeParameter("@vcRedGru", buchungsparameter.RedGru),
                           _Abfrage.ErzeugeParameter("@viKasse", buchungsparameter.Kasse),
                           _Abfrage.ErzeugeParameter("@viKeyKast", buchungsparameter.KeyKast),
                           _Abfrage.ErzeugeParameter("@viBonNr", buchungsparameter.BonNr),
                           _Abfrage.ErzeugeParameter("@viBonPos", buchungsparameter.BonPos),
                           _Abfrage.ErzeugeParameter("@vnAgruPrwert", buchungsparameter.AgruPrwert),
                           _Abfrage.ErzeugeParameter("@vcAgruPrae", buchungsparameter.AgruPrae),
                           _Abfrage.ErzeugeParameter("@viAgruPrStatus", buchungsparameter.AgruPrStatus)
                       };
        }
    }
}

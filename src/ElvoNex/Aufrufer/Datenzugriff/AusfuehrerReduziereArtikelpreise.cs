/*
 * Calls a single stored procedure with price-reduction values and lets the inherited
 * SpAusfuehrerMitErgebnisErrorCode base run it and build the result. The class adds no temporary
 * table and no row mapping of its own.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerReduziereArtikelpreise : SpAusfuehrerMitErgebnisErrorCode<IBuchungsparameterReduziereArtikelpreise, BuchungsergebnisReduziereArtikelpreise>, IAusfuehrerReduziereArtikelpreise
    {
        public AusfuehrerReduziereArtikelpreise()
        {
        }

        public AusfuehrerReduziereArtikelpreise(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        public AusfuehrerReduziereArtikelpreise(IAbfragenAusfuehrer abfrage)
            : base(abfrage)
        {
        }

        /// <summary>
        /// Sets the procedure name the inherited executor uses for this type.
        /// </summary>
        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Reduziere_Artikelpreise";
        }

        /// <summary>
        /// Takes client and editor from the server parameters, and the key, discount and key list
        /// from the booking parameters. The key list goes to the procedure as a single value.
        /// </summary>
        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterReduziereArtikelpreise buchungsparameter)
        {
            return new[]
                       {
                           _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                           _Abfrage.ErzeugeParameter("@viKeyPrak", buchungsparameter.KeyPrak),
                           _Abfrage.ErzeugeParameter("@vnRabatt", buchungsparameter.Rabatt),
                           _Abfrage.ErzeugeParameter("@vcListeKeyAgru", buchungsparameter.ListeKeyAgru),
                           _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor)
                       };
        }
    }
}

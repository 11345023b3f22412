/*
 * Prepares a sale booking for the stored procedure dbo.sp_verkauf_verkM. One override names the
 * procedure and the other turns the server context and an IBuchungsparameterVerkauf into an array
 * of named database parameters. Mandant and Editor come from the ServerParameter, and every other
 * value comes from the booking parameter object. The generic base SpAusfuehrer is typed with
 * BuchungsergebnisVerkauf as its result, and this class adds no state of its own beyond what it
 * inherits.
 */
using System.Data;
using ElvoNex.Basis.Backend;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Only the constructors and the two overrides are defined here; the _SpAufruf field and the
    /// _Abfrage helper used below are inherited from the base.
    /// </summary>
    public class AusfuehrerVerkauf : SpAusfuehrer<IBuchungsparameterVerkauf, BuchungsergebnisVerkauf>, IAusfuehrerVerkauf
    {
        /// <summary>
        /// The three constructors let the caller give the base nothing, an IDbZugriff or an
        /// IAbfragenAusfuehrer, and each forwards its argument unchanged.
        /// </summary>
        public AusfuehrerVerkauf()
        {
        }
        public AusfuehrerVerkauf(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }

        public AusfuehrerVerkauf(IAbfragenAusfuehrer abfrage) : base(abfrage)
        {
        }

        /// <summary>
        /// Stores the fixed, schema-qualified procedure name in the inherited _SpAufruf field, so
        /// changing this string redirects every sale booking made through this class.
        /// </summary>
        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.sp_verkauf_verkM";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterVerkauf buchungsparameter)
        {
            // Each entry is built by name through _Abfrage.ErzeugeParameter, so every name must
            // match a parameter of the procedure exactly. A null serverParameter or
            // buchungsparameter throws NullReferenceException at the first property read, before
            // any parameter reaches the database.
            var ergebnis = new[] {
                                         _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                                         _Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
                                         _Abfrage.ErzeugeParameter("@viKeyAaus", buchungsparameter.KeyAaus), 
                                         _Abfrage.ErzeugeParameter("@viKeyFili", buchungsparameter.KeyFili),
                                         _Abfrage.ErzeugeParameter("@viPosRef", buchungsparameter.PosRef), 
                                         _Abfrage.ErzeugeParameter("@viArtkz", buchungsparameter.Artkz), 
                                         _Abfrage.ErzeugeParameter("@vnMenge", buchungsparameter.Menge),
                                         _Abfrage.ErzeugeParameter("@vnVkAkt", buchungsparameter.VkAkt), 
                                         _Abfrage.ErzeugeParameter("@vnVkIst", buchungsparameter.VkIst), 
                                         _Abfrage.ErzeugeParameter("@vcWetter", buchungsparameter.Wetter), 
                                         _Abfrage.ErzeugeParameter("@vdBuchDatum", buchungsparameter.BuchDatum),
                                         _Abfrage.ErzeugeParameter("@viKeyPers", buchungsparameter.KeyPers),
                                         _Abfrage.ErzeugeParameter("@viKeyKund", buchungsparameter.KeyKund), 
                                         _Abfrage.ErzeugeParameter("@vcRedgru", buchungsparameter.RedGru), 
                                         _Abfrage.ErzeugeParameter("@vcPraemie", buchungsparameter.Praemie),
                                         _Abfrage.ErzeugeParameter("@viAktion", buchungsparameter.Aktion),
                                         _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor), 
                                         _Abfrage.ErzeugeParameter("@vcWaehrung", buchungsparameter.Waehrung), 
                                         _Abfrage.ErzeugeParameter("@viFurnitur", buchungsparameter.Furnitur), 
                                         _Abfrage.ErzeugeParameter("@viBonNr", buchungsparameter.BonNr), 
                                         _Abfrage.ErzeugeParameter("@vnKurs", buchungsparameter.Kurs), 
                                         _Abfrage.ErzeugeParameter("@vcReferenz", buchungsparameter.Referenz), 
                                         _Abfrage.ErzeugeParameter("@vcReklGru", buchungsparameter.ReklGru), 
                                         _Abfrage.ErzeugeParameter("@viKasse", buchungsparameter.Kasse), 
                                         _Abfrage.ErzeugeParameter("@viKeyKast", buchungsparameter.KeyKast), 
                                         _Abfrage.ErzeugeParameter("@viBonPos", buchungsparameter.BonPos), 
                                         //Parameter, um AGRU_PRWERT zu setzten.
                                         _Abfrage.ErzeugeParameter("@vnAgruPrwert", buchungsparameter.AgruPrwert), 
                                         _Abfrage.ErzeugeParameter("@vcAgruPrae", buchungsparameter.AgruPrae), 
                                         _Abfrage.ErzeugeParameter("@viAgruPrStatus", buchungsparameter.AgruPrStatus), 
                                 };

            // A new array is built on every call, so a caller may change the returned array
            // without affecting later calls.
            return ergebnis;
        }
    }
}

/*
 * Runs the stored procedure dbo.Sp_ImpRueckAuswahl with the values of a booking parameter object
 * and returns its result as BuchungsergebnisAuswahlRuecknahme. Execute checks the inputs, builds
 * the procedure parameters and hands them to the base class's call routine. _SetzeSpAufruf sets
 * the procedure name.
 */
using ElvoNex;
using GlobaleDefinitionen;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerAuswahlRuecknahme : SpAusfuehrer<IBuchungsparameterAuswahlRuecknahme, BuchungsergebnisAuswahlRuecknahme>, IAusfuehrerAuswahlRuecknahme
    {
        public AusfuehrerAuswahlRuecknahme() { }

        public AusfuehrerAuswahlRuecknahme(IDbZugriff dbZugriff) : base(dbZugriff) { }

        public AusfuehrerAuswahlRuecknahme(IAbfragenAusfuehrer abfrage) : base(abfrage) { }

        /// <summary>
        /// Unlike the other constructors, this one assigns the database access and the query
        /// executor directly and sets the procedure name itself instead of chaining to a base
        /// constructor.
        /// </summary>
        public AusfuehrerAuswahlRuecknahme(IDbZugriff dbZugriff, IAbfragenAusfuehrer abfrage)
        {
            _DbZugriff = dbZugriff;
            _Abfrage = abfrage;
            _SetzeSpAufruf();
        }

        /// <summary>
        /// Name of the procedure that Execute runs.
        /// </summary>
        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.Sp_ImpRueckAuswahl";
        }

        /// <summary>
        /// The steps run in this order: parameters are checked before they are read, and the array
        /// is built before the call, since _FuehreAufrufDurch receives only the array and the
        /// server context.
        /// </summary>
        public override BuchungsergebnisAuswahlRuecknahme Execute(ServerParameter serverParameter, IBuchungsparameterAuswahlRuecknahme parameter)
        {
            _PruefeParameter(serverParameter, parameter);
            var parameterArray = _ErzeugeParameter(serverParameter, parameter);
            return _FuehreAufrufDurch(serverParameter, parameterArray);
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterAuswahlRuecknahme buchungsparameter)
        {
            return new IDataParameter[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viBonNr", buchungsparameter.BonNr),
                _Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
                _Abfrage.ErzeugeParameter("@viKeyAaus", buchungsparameter.KeyAaus),
                _Abfrage.ErzeugeParameter("@viKeyFili", buchungsparameter.KeyFili),
                _Abfrage.ErzeugeParameter("@viPosRef", buchungsparameter.PosRef),
                _Abfrage.ErzeugeParameter("@viArtkz", buchungsparameter.ArtKz),
                _Abfrage.ErzeugeParameter("@vnMenge", buchungsparameter.Menge),
                _Abfrage.ErzeugeParameter("@vnVkAkt", buchungsparameter.VkAkt),
                _Abfrage.ErzeugeParameter("@vnVkIst", buchungsparameter.VkIst),
                _Abfrage.ErzeugeParameter("@vcWetter", buchungsparameter.Wetter),
                _Abfrage.ErzeugeParameter("@vdVkDatum", buchungsparameter.VkDatum),
                _Abfrage.ErzeugeParameter("@viKeyPers", buchungsparameter.KeyPers),
                _Abfrage.ErzeugeParameter("@viKeyKund", buchungsparameter.KeyKund),
                _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@vdEditDat", buchungsparameter.EditDat),
                _Abfrage.ErzeugeParameter("@vcWaehrung", buchungsparameter.Waehrung),
                _Abfrage.ErzeugeParameter("@vcReferenz", buchungsparameter.Referenz),
                _Abfrage.ErzeugeParameter("@viAwalKeyFili", buchungsparameter.AwalKeyFili),
                _Abfrage.ErzeugeParameter("@viAwalKasse", buchungsparameter.AwalKasse),
                _Abfrage.ErzeugeParameter("@viAwalKeyKast", buchungsparameter.AwalKeyKast),
                _Abfrage.ErzeugeParameter("@viAwalBonNr", buchungsparameter.AwalBonNr),
                _Abfrage.ErzeugeParameter("@viAwalBonPos", buchungsparameter.AwalBonPos),
                _Abfrage.ErzeugeParameter("@vlIsStorno", buchungsparameter.IstStorniert),
                _Abfrage.ErzeugeParameter("@viKasse", buchungsparameter.Kasse),
                _Abfrage.ErzeugeParameter("@viKeyKast", buchungsparameter.KeyKast),
                _Abfrage.ErzeugeParameter("@viBonPos", buchungsparameter.BonPos),
                _Abfrage.ErzeugeParameter("@viKeyBlgk", buchungsparameter.KeyBlgk),
                _Abfrage.ErzeugeParameter("@vcBelegNummer", buchungsparameter.BelegNummer)
            };
        }
    }
}

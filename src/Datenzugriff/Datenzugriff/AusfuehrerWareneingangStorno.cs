/*
 * Runs a Wareneingang Storno booking by calling dbo.Sp_Sort_War_Eing_Storno with nine parameters
 * from the server and booking parameters. Unlike AusfuehrerWareneingang it prepares no temporary
 * table. Execute therefore only validates, builds the parameters and runs the call, and error-code
 * handling comes from SpAusfuehrerMitErgebnisErrorCode.
 */
using System.Data;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerWareneingangStorno :
        SpAusfuehrerMitErgebnisErrorCode<IBuchungsparameterWareneingangStorno, BuchungsergebnisWareneingangStorno>,
        IAusfuehrerWareneingangStorno
    {
        public AusfuehrerWareneingangStorno()
        {
        }

        public AusfuehrerWareneingangStorno(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }

        public AusfuehrerWareneingangStorno(IAbfragenAusfuehrer abfrage) : base(abfrage)
        {
        }

        /// <summary>
        /// Validation runs before the parameters are built, and no preparation step sits between
        /// them.
        /// </summary>
        public override BuchungsergebnisWareneingangStorno Execute(ServerParameter serverParameter, IBuchungsparameterWareneingangStorno parameter)
        {
            _PruefeParameter(serverParameter, parameter);
            var parameterNeu = _ErzeugeParameter(serverParameter, parameter);
            return _FuehreAufrufDurch(serverParameter, parameterNeu);
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.Sp_Sort_War_Eing_Storno";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterWareneingangStorno buchungsparameter)
        {
            // @vcBkorReferenz is always sent as null, as in AusfuehrerWareneingang. KeyPers comes
            // from the booking parameters, while only Mandant and Editor come from the server
            // parameters.
            var parameter = new[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
                _Abfrage.ErzeugeParameter("@viKeyAaus", buchungsparameter.KeyAaus),
                _Abfrage.ErzeugeParameter("@viKeyFili", buchungsparameter.KeyFili),
                _Abfrage.ErzeugeParameter("@vcSortiment", buchungsparameter.Sortiment),
                _Abfrage.ErzeugeParameter("@viDJLieferschein", buchungsparameter.DjLieferschein),
                _Abfrage.ErzeugeParameter("@vcBkorReferenz", null),
                _Abfrage.ErzeugeParameter("@viKeyPers", buchungsparameter.KeyPers)
            };
            return parameter;
        }
    }
}

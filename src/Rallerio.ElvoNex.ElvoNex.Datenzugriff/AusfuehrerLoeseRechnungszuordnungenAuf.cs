/*
 * Calls a stored procedure with Mandant, two keys and one string of positions, and leaves running
 * it and building the result to SpAusfuehrerMitErgebnisErrorCode.
 */
using GlobaleDefinitionen;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerLoeseRechnungszuordnungenAuf :
        SpAusfuehrerMitErgebnisErrorCode<IBuchungsparameterLoeseRechnungszuordnungenAuf, BuchungsergebnisLoeseRechnungszuordnungenAuf>,
        IAusfuehrerLoeseRechnungszuordnungenAuf
    {
        #region "Konstruktoren"

        public AusfuehrerLoeseRechnungszuordnungenAuf() : base()
        {
        }

        public AusfuehrerLoeseRechnungszuordnungenAuf(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }

        public AusfuehrerLoeseRechnungszuordnungenAuf(IAbfragenAusfuehrer abfrage) : base(abfrage)
        {
        }

        #endregion

        #region "Geschützte Methoden"

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Loese_Rechnungszuordnungen_auf";
        }

        protected override IDataParameter[] _ErzeugeParameter(
            ServerParameter serverParameter,
            IBuchungsparameterLoeseRechnungszuordnungenAuf buchungsparameter)
        {
            var parameter = new[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viKeyIvod", buchungsparameter.KeyIvod),
                _Abfrage.ErzeugeParameter("@viKeyIvok", buchungsparameter.KeyIvok),
                _Abfrage.ErzeugeParameter("@vcPositionen", buchungsparameter.StringlisteKeyWezi)
            };

            return parameter;
        }

        #endregion
    }
}

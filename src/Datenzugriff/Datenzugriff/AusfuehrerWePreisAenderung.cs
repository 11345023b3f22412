/*
 * Runs a WePreisAenderung booking in two steps. An ITabellenerstellerWePreisAenderung first
 * creates and fills a temporary table through _DbZugriff. Then dbo.SWR_Aktualisiere_We_Preise is
 * called with that table's name plus KeyAgru, KeyAaus and KeyWkop. It follows the same Execute
 * order as AusfuehrerWareneingang but derives from SpAusfuehrer rather than the ErrorCode variant.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerWePreisAenderung :
        SpAusfuehrer<IBuchungsparameterWePreisAenderung, BuchungsergebnisWePreisAenderung>,
        IAusfuehrerWePreisAenderung
    {
        private readonly ITabellenerstellerWePreisAenderung _TabellenerstellerWePreisAenderung;

        public AusfuehrerWePreisAenderung()
        {
            _TabellenerstellerWePreisAenderung = new TabellenerstellerWePreisAenderung();
        }

        public AusfuehrerWePreisAenderung(IDbZugriff dbZugriff) : this(dbZugriff,
            new TabellenerstellerWePreisAenderung())
        {
        }

        public AusfuehrerWePreisAenderung(IDbZugriff dbZugriff, ITabellenerstellerWePreisAenderung tabellenerstellerWePreisAenderung) : base(dbZugriff)
        {
            _TabellenerstellerWePreisAenderung = tabellenerstellerWePreisAenderung;
        }

        public AusfuehrerWePreisAenderung(IAbfragenAusfuehrer abfrage, ITabellenerstellerWePreisAenderung tabellenerstellerWePreisAenderung) : base(abfrage)
        {
            _TabellenerstellerWePreisAenderung = tabellenerstellerWePreisAenderung;
        }

        /// <summary>
        /// _DbZugriff is set here next to the query executor passed to the base, because the table
        /// step in _BereiteBuchungVor uses _DbZugriff.
        /// </summary>
        public AusfuehrerWePreisAenderung(IDbZugriff dbZugriff, IAbfragenAusfuehrer abfrage, ITabellenerstellerWePreisAenderung tabellenerstellerWePreisAenderung) : base(abfrage)
        {
            _DbZugriff = dbZugriff;
            _TabellenerstellerWePreisAenderung = tabellenerstellerWePreisAenderung;
        }

        /// <summary>
        /// The order matters. The temporary table must exist and be filled before
        /// _FuehreAufrufDurch runs, because the procedure receives only the table's name.
        /// </summary>
        public override BuchungsergebnisWePreisAenderung Execute(ServerParameter serverParameter,
            IBuchungsparameterWePreisAenderung parameter)
        {
            _PruefeParameter(serverParameter, parameter);
            _BereiteBuchungVor(serverParameter, parameter);
            var parameterNeu = _ErzeugeParameter(serverParameter, parameter);
            return _FuehreAufrufDurch(serverParameter, parameterNeu);
        }

        private void _BereiteBuchungVor(ServerParameter serverParameter, IBuchungsparameterWePreisAenderung parameter)
        {
            _TabellenerstellerWePreisAenderung.ErstelleUndFuelleTemporaereTabelle(serverParameter, _DbZugriff, parameter);
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter,
            IBuchungsparameterWePreisAenderung buchungsparameter)
        {
            // Six parameters: Mandant and Editor from the server parameters, the three keys from
            // the booking parameters, and the temporary table's name from the table builder.
            var parameter = new[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
                _Abfrage.ErzeugeParameter("@viKeyAaus", buchungsparameter.KeyAaus),
                _Abfrage.ErzeugeParameter("@viKeyWkop", buchungsparameter.KeyWkop),
                _Abfrage.ErzeugeParameter("@vcTableName", _TabellenerstellerWePreisAenderung.Tabellenname)
            };
            return parameter;
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Aktualisiere_We_Preise";
        }
    }
}

/*
 * Runs a Wareneingang booking in two database steps. First an ITabellenerstellerWareneingang
 * creates and fills a temporary table through _DbZugriff. Then dbo.BST_War_Eing_Sort_IPOS is
 * called with that table's name among fifteen parameters. Execute fixes the order: validate,
 * prepare the table, build the parameters, run the call. Error-code handling of the result comes
 * from SpAusfuehrerMitErgebnisErrorCode.
 */
using System.Data;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerWareneingang :
        SpAusfuehrerMitErgebnisErrorCode<IBuchungsparameterWareneingang, BuchungsergebnisWareneingang>,
        IAusfuehrerWareneingang
    {
        /// <summary>
        /// Builds the temporary table and reports its Tabellenname. That name is read again in
        /// _ErzeugeParameter, so both steps of one run use this same instance.
        /// </summary>
        private readonly ITabellenerstellerWareneingang _TabellenerstellerWareneingang;

        public AusfuehrerWareneingang()
        {
            _TabellenerstellerWareneingang = new TabellenerstellerWareneingang();
        }

        /// <summary>
        /// Uses a new TabellenerstellerWareneingang when none is passed in.
        /// </summary>
        public AusfuehrerWareneingang(IDbZugriff dbZugriff) : this(dbZugriff, new TabellenerstellerWareneingang()) { }

        public AusfuehrerWareneingang(IDbZugriff dbZugriff, ITabellenerstellerWareneingang tabellenersteller) : base(dbZugriff)
        {
            _TabellenerstellerWareneingang = tabellenersteller;
        }
        public AusfuehrerWareneingang(IAbfragenAusfuehrer abfrage, ITabellenerstellerWareneingang tabellenersteller) : base(abfrage)
        {
            _TabellenerstellerWareneingang = tabellenersteller;
        }

        /// <summary>
        /// _DbZugriff is assigned here next to the query executor handed to the base, because the
        /// table step in _BereiteBuchungVor works through _DbZugriff.
        /// </summary>
        public AusfuehrerWareneingang(IDbZugriff dbZugriff, IAbfragenAusfuehrer abfrage, ITabellenerstellerWareneingang tabellenersteller) : base(abfrage)
        {
            _DbZugriff = dbZugriff;
            _TabellenerstellerWareneingang = tabellenersteller;
        }

        public override BuchungsergebnisWareneingang Execute(ServerParameter serverParameter, IBuchungsparameterWareneingang parameter)
        {
            _PruefeParameter(serverParameter, parameter);
            _BereiteBuchungVor(serverParameter, parameter);
            var parameterNeu = _ErzeugeParameter(serverParameter, parameter);
            return _FuehreAufrufDurch(serverParameter, parameterNeu);
        }

        private void _BereiteBuchungVor(ServerParameter serverParameter, IBuchungsparameterWareneingang parameter)
        {
            _TabellenerstellerWareneingang.ErstelleUndFuelleTemporaereTabelle(serverParameter, _DbZugriff, parameter);
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.BST_War_Eing_Sort_IPOS";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter,
            IBuchungsparameterWareneingang buchungsparameter)
        {
            // @vcBkorReferenz is always sent as null. A Valuta of 0 is sent as null, while any
            // other value, such as 14, passes unchanged as int?.
            var parameter = new[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
                _Abfrage.ErzeugeParameter("@viKeyAaus", buchungsparameter.KeyAaus),
                _Abfrage.ErzeugeParameter("@vdEingangsDatum", buchungsparameter.EingangsDatum),
                _Abfrage.ErzeugeParameter("@vcLieferscheinnr", buchungsparameter.LieferscheinNr),
                _Abfrage.ErzeugeParameter("@vcRechnungsNr", buchungsparameter.RechnungsNr),
                _Abfrage.ErzeugeParameter("@vdRechnungsdatum", buchungsparameter.Rechnungsdatum),
                _Abfrage.ErzeugeParameter("@vcTableName", _TabellenerstellerWareneingang.Tabellenname),
                _Abfrage.ErzeugeParameter("@viDJLieferschein", buchungsparameter.DjLieferschein),
                _Abfrage.ErzeugeParameter("@vcBkorReferenz", null),
                _Abfrage.ErzeugeParameter("@viKeyPers", buchungsparameter.KeyPers),
                _Abfrage.ErzeugeParameter("@vcBeig", buchungsparameter.Beig),
                _Abfrage.ErzeugeParameter("@viValuta",
                    buchungsparameter.Valuta == 0 ? null : (int?) buchungsparameter.Valuta),
                _Abfrage.ErzeugeParameter("@viWeMengeGroesserDispoMengeErlaubt",
                    buchungsparameter.WeMengeGroesserDispoMengeErlaubt)
            };
            return parameter;
        }
    }
}

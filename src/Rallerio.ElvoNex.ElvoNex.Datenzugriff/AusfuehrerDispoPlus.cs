/*
 * Sends a set of positions to a stored procedure through a temporary table, together with twenty
 * scalar values such as order and line numbers, keys, a delivery date, currency and booking date.
 * Execute runs _PruefeParameter and has the table creator write parameter.Positionen into the
 * table. It then builds the parameters and returns the result of _FuehreAufrufDurch. The same
 * table creator supplies @vcTableName, so the table must be filled before the call reads it.
 */
using GlobaleDefinitionen;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerDispoPlus :
        SpAusfuehrerMitErgebnisErrorCode<IBuchungsparameterDispoPlus, BuchungsergebnisDispoPlus>,
        IAusfuehrerDispoPlus
    {
        private readonly ITabellenerstellerDispoPlus _TabellenerstellerDispoPlus;

        /// <summary>
        /// Uses the parameterless base constructor together with a new default table creator.
        /// </summary>
        public AusfuehrerDispoPlus()
        {
            _TabellenerstellerDispoPlus = new TabellenerstellerDispoPlus();
        }

        /// <summary>
        /// Chains to the next constructor with a new default table creator.
        /// </summary>
        public AusfuehrerDispoPlus(IDbZugriff dbZugriff)
            : this(dbZugriff, new TabellenerstellerDispoPlus())
        {
        }

        public AusfuehrerDispoPlus(
            IDbZugriff dbZugriff,
            ITabellenerstellerDispoPlus tabellenerstellerDispoPlus)
            : base(dbZugriff)
        {
            _TabellenerstellerDispoPlus = tabellenerstellerDispoPlus;
        }

        public AusfuehrerDispoPlus(
            IAbfragenAusfuehrer abfrage,
            ITabellenerstellerDispoPlus tabellenerstellerDispoPlus)
            : base(abfrage)
        {
            _TabellenerstellerDispoPlus = tabellenerstellerDispoPlus;
        }

        /// <summary>
        /// _DbZugriff is stored after base(abfrage) because _BereiteBuchungVor passes it to the
        /// table creator.
        /// </summary>
        public AusfuehrerDispoPlus(
            IDbZugriff dbZugriff,
            IAbfragenAusfuehrer abfrage,
            ITabellenerstellerDispoPlus tabellenerstellerDispoPlus)
            : base(abfrage)
        {
            _DbZugriff = dbZugriff;
            _TabellenerstellerDispoPlus = tabellenerstellerDispoPlus;
        }

        #region "Öffentliche Methoden"

        /// <summary>
        /// The steps run in this order so that the positions are in the table before
        /// _FuehreAufrufDurch runs the procedure given its name.
        /// </summary>
        public override BuchungsergebnisDispoPlus Execute(
            ServerParameter serverParameter,
            IBuchungsparameterDispoPlus parameter)
        {
            _PruefeParameter(serverParameter, parameter);
            _BereiteBuchungVor(serverParameter, parameter);
            IDataParameter[] parameterWerte = _ErzeugeParameter(serverParameter, parameter);

            return _FuehreAufrufDurch(serverParameter, parameterWerte);
        }

        #endregion

        #region "Geschützte Methoden"

        protected override IDataParameter[] _ErzeugeParameter(
            ServerParameter serverParameter,
            IBuchungsparameterDispoPlus buchungsparameter)
        {
            return new[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viKeyLief", buchungsparameter.KeyLief),
                _Abfrage.ErzeugeParameter("@viBestNr", buchungsparameter.Bestellnummer),
                _Abfrage.ErzeugeParameter("@viLfdNr", buchungsparameter.LfdNr),
                _Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
                _Abfrage.ErzeugeParameter("@viKeyAaus", buchungsparameter.KeyAaus),
                _Abfrage.ErzeugeParameter("@vdLiefZeit", buchungsparameter.Liefertermin),
                _Abfrage.ErzeugeParameter("@vcTableName", _TabellenerstellerDispoPlus.Tabellenname),
                _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@vcKeyWgru", buchungsparameter.KeyWgru),
                _Abfrage.ErzeugeParameter("@vcKeyFarbe", buchungsparameter.KeyFarbe),
                _Abfrage.ErzeugeParameter("@viKeyHerst", buchungsparameter.KeyHerst),
                _Abfrage.ErzeugeParameter("@viKeySaison", buchungsparameter.KeySaison),
                _Abfrage.ErzeugeParameter("@viLieferschein", buchungsparameter.Lieferschein),
                _Abfrage.ErzeugeParameter("@vcWaehrung", buchungsparameter.Waehrung),
                _Abfrage.ErzeugeParameter("@vlSaisonKurs", buchungsparameter.Saisonkurs),
                _Abfrage.ErzeugeParameter("@vdBuchDatum", buchungsparameter.Buchungsdatum),
                _Abfrage.ErzeugeParameter("@vlLaptopImport", buchungsparameter.Laptopimport),
                _Abfrage.ErzeugeParameter("@vcKatalogNr", buchungsparameter.Katalognummer),
                _Abfrage.ErzeugeParameter("@viKeyVert", buchungsparameter.KeyVert)
            };
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.BST_SORT_BESTELL_POS_IPOS";
        }

        #endregion

        #region "Private Methoden"

        /// <summary>
        /// Writes only parameter.Positionen into the temporary table; all header values are sent as
        /// scalar parameters.
        /// </summary>
        private void _BereiteBuchungVor(ServerParameter serverParameter, IBuchungsparameterDispoPlus parameter)
        {
            _TabellenerstellerDispoPlus.ErstelleUndFuelleTemporaereTabelle(
                serverParameter,
                _DbZugriff,
                parameter.Positionen);
        }

        #endregion
    }
}

/*
 * Sends a set of positions to a stored procedure through a temporary table, together with keys, a
 * memo, a booking date, a laptop flag and four Fs values. Execute runs _PruefeParameter, has the
 * table creator write parameter.Positionen into the table, builds the parameters, and returns what
 * _FuehreAufrufDurch yields. The creator also supplies the table name passed as @vcTableName, so
 * filling must come before the call. Unlike the order line change executor, this class derives
 * from SpAusfuehrerMitErgebnisErrorCode.
 */
using GlobaleDefinitionen;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerDispoMinus :
        SpAusfuehrerMitErgebnisErrorCode<IBuchungsparameterDispoMinus, BuchungsergebnisDispoMinus>,
        IAusfuehrerDispoMinus
    {
        private readonly ITabellenerstellerDispoMinus _TabellenerstellerDispoMinus;

        /// <summary>
        /// Uses the parameterless base constructor together with a new default table creator.
        /// </summary>
        public AusfuehrerDispoMinus()
        {
            _TabellenerstellerDispoMinus = new TabellenerstellerDispoMinus();
        }

        /// <summary>
        /// Chains to the next constructor with a new default table creator.
        /// </summary>
        public AusfuehrerDispoMinus(IDbZugriff dbZugriff)
            : this(dbZugriff, new TabellenerstellerDispoMinus())
        {
        }

        public AusfuehrerDispoMinus(
            IDbZugriff dbZugriff,
            ITabellenerstellerDispoMinus tabellenerstellerDispoMinus)
            : base(dbZugriff)
        {
            _TabellenerstellerDispoMinus = tabellenerstellerDispoMinus;
        }

        public AusfuehrerDispoMinus(
            IAbfragenAusfuehrer abfrage,
            ITabellenerstellerDispoMinus tabellenerstellerDispoMinus)
            : base(abfrage)
        {
            _TabellenerstellerDispoMinus = tabellenerstellerDispoMinus;
        }

        /// <summary>
        /// _DbZugriff is assigned after base(abfrage) because _BereiteBuchungVor passes it on to
        /// the table creator.
        /// </summary>
        public AusfuehrerDispoMinus(
            IDbZugriff dbZugriff,
            IAbfragenAusfuehrer abfrage,
            ITabellenerstellerDispoMinus tabellenerstellerDispoMinus)
            : base(abfrage)
        {
            _DbZugriff = dbZugriff;
            _TabellenerstellerDispoMinus = tabellenerstellerDispoMinus;
        }

        #region "Öffentliche Methoden"

        /// <summary>
        /// Check, fill, build, run. The positions must be in the table before _FuehreAufrufDurch,
        /// since the procedure receives only the table's name.
        /// </summary>
        public override BuchungsergebnisDispoMinus Execute(
            ServerParameter serverParameter,
            IBuchungsparameterDispoMinus parameter)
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
            IBuchungsparameterDispoMinus buchungsparameter)
        {
            return new[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
                _Abfrage.ErzeugeParameter("@viKeyAaus", buchungsparameter.KeyAaus),
                _Abfrage.ErzeugeParameter("@viKeyFili", buchungsparameter.KeyFili),
                // @vcTableName definiert die temporäre Tabelle, in der die zu
                // verarbeitenden Daten stehen.
                _Abfrage.ErzeugeParameter("@vcTableName", _TabellenerstellerDispoMinus.Tabellenname),
                _Abfrage.ErzeugeParameter("@vcMemo", buchungsparameter.Memo),
                _Abfrage.ErzeugeParameter("@vdBuDat", buchungsparameter.Buchungsdatum),
                _Abfrage.ErzeugeParameter("@vlLaptop", buchungsparameter.Laptopimport),
                _Abfrage.ErzeugeParameter("@vcFsName", buchungsparameter.FsName),
                _Abfrage.ErzeugeParameter("@viFsNummer", buchungsparameter.FsNummer),
                _Abfrage.ErzeugeParameter("@viFsAnzahl", buchungsparameter.FsAnzahl),
                _Abfrage.ErzeugeParameter("@vcFsEan", buchungsparameter.FsEan)
            };
        }

        /// <summary>
        /// The procedure named here is the one that receives the thirteen parameters built above.
        /// </summary>
        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.bst_sort_bestell_minus_IPOS";
        }

        #endregion

        #region "Private Methoden"

        /// <summary>
        /// Only parameter.Positionen goes into the table, whereas the order line change executor
        /// hands over the whole parameter object. All other booking values travel as scalar
        /// parameters.
        /// </summary>
        private void _BereiteBuchungVor(ServerParameter serverParameter, IBuchungsparameterDispoMinus parameter)
        {
            _TabellenerstellerDispoMinus.ErstelleUndFuelleTemporaereTabelle(
                serverParameter,
                _DbZugriff,
                parameter.Positionen);
        }

        #endregion
    }
}

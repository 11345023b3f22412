/*
 * Sends a change for one order line to a stored procedure, with keys, order and line numbers and a
 * currency, and returns the booking result. Execute first runs _PruefeParameter. It then has the
 * table creator build and fill a temporary table from the booking parameters, builds the parameter
 * array, and hands it to _FuehreAufrufDurch. The table creator links the stages: it fills the
 * table and also supplies the name sent as @vcTableName. The procedure is therefore given only a
 * table name and reads rows written just before the call.
 */
using GlobaleDefinitionen;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerDispoAenderung :
        SpAusfuehrer<IBuchungsparameterDispoAenderung, BuchungsergebnisDispoAenderung>,
        IAusfuehrerDispoAenderung
    {
        private readonly ITabellenerstellerDispoAenderung _TabellenerstellerDispoAenderung;

        /// <summary>
        /// Uses the parameterless base constructor together with a new default table creator.
        /// </summary>
        public AusfuehrerDispoAenderung()
        {
            _TabellenerstellerDispoAenderung = new TabellenerstellerDispoAenderung();
        }

        /// <summary>
        /// Chains to the next constructor, supplying a new default table creator.
        /// </summary>
        public AusfuehrerDispoAenderung(IDbZugriff dbZugriff)
            : this(dbZugriff, new TabellenerstellerDispoAenderung())
        {
        }

        public AusfuehrerDispoAenderung(
            IDbZugriff dbZugriff,
            ITabellenerstellerDispoAenderung tabellenerstellerDispoAenderung)
            : base(dbZugriff)
        {
            _TabellenerstellerDispoAenderung = tabellenerstellerDispoAenderung;
        }

        public AusfuehrerDispoAenderung(
            IAbfragenAusfuehrer abfrage,
            ITabellenerstellerDispoAenderung tabellenerstellerDispoAenderung)
            : base(abfrage)
        {
            _TabellenerstellerDispoAenderung = tabellenerstellerDispoAenderung;
        }

        /// <summary>
        /// Calls base(abfrage) and then stores dbZugriff in _DbZugriff itself, because
        /// _BereiteBuchungVor passes that field on to the table creator.
        /// </summary>
        public AusfuehrerDispoAenderung(
            IDbZugriff dbZugriff,
            IAbfragenAusfuehrer abfrage,
            ITabellenerstellerDispoAenderung tabellenerstellerDispoAenderung)
            : base(abfrage)
        {
            _DbZugriff = dbZugriff;
            _TabellenerstellerDispoAenderung = tabellenerstellerDispoAenderung;
        }

        #region "Öffentliche Methoden"

        /// <summary>
        /// The order matters. The table is written only once _PruefeParameter has returned, and it
        /// is filled before _FuehreAufrufDurch runs the procedure that reads it.
        /// </summary>
        public override BuchungsergebnisDispoAenderung Execute(
            ServerParameter serverParameter,
            IBuchungsparameterDispoAenderung parameter)
        {
            _PruefeParameter(serverParameter, parameter);
            _BereiteBuchungVor(serverParameter, parameter);
            IDataParameter[] parameterWerte = _ErzeugeParameter(serverParameter, parameter);

            return _FuehreAufrufDurch(serverParameter, parameterWerte);
        }

        #endregion

        #region "Geschützte Methoden"

        /// <summary>
        /// Mandant and Editor come from the server parameters and the keys, numbers and currency
        /// from the booking parameters. The table name is read from the same creator that filled
        /// the table.
        /// </summary>
        protected override IDataParameter[] _ErzeugeParameter(
            ServerParameter serverParameter,
            IBuchungsparameterDispoAenderung buchungsparameter)
        {
            return new[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
                _Abfrage.ErzeugeParameter("@viKeyAaus", buchungsparameter.KeyAaus),
                _Abfrage.ErzeugeParameter("@viBestNr", buchungsparameter.BestNr),
                _Abfrage.ErzeugeParameter("@viLfdNr", buchungsparameter.LfdNr),
                _Abfrage.ErzeugeParameter("@vcWaehrung", buchungsparameter.Waehrung),
                // @vcTableName definiert die temporäre Tabelle, in der die zu
                // verarbeitenden Daten stehen.
                _Abfrage.ErzeugeParameter("@vcTableName", _TabellenerstellerDispoAenderung.Tabellenname)
            };
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Aktualisiere_Dispo_Preise_IPOS";
        }

        #endregion

        #region "Private Methoden"

        /// <summary>
        /// Hands the whole booking parameter object to the table creator, not just a list of
        /// positions, along with _DbZugriff.
        /// </summary>
        private void _BereiteBuchungVor(ServerParameter serverParameter, IBuchungsparameterDispoAenderung parameter)
        {
            _TabellenerstellerDispoAenderung.ErstelleUndFuelleTemporaereTabelle(
                serverParameter,
                _DbZugriff,
                parameter);
        }

        #endregion
    }
}

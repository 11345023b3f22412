/*
 * Runs a generic search whose SQL and row conversion come from a pluggable adapter. Each call to
 * HoleSuchergebnisFuer first copies the adapter's SELECT template and row factory into instance
 * state and hands the adapter this mapper's query executor. It then picks a path from the filter:
 * either the base search with one filter value, or its own query that binds mandant, search text,
 * filter and category. The template and factory stay in the instance fields until the next call
 * replaces them.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using ElvoNex.Tools;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AbbildungSucheMapper : DatenMapper<IAbbildung>, IIAbbildungSucheMapper
    {
        #region Felder

        /// <summary>
        /// Until an adapter is installed, every row converts to null.
        /// </summary>
        private Func<IDataRecord, IAbbildung> _ErzeugeDatenObjektAus = d => null; 

        #endregion

        #region Methoden

        public ObservableCollection<IAbbildung> HoleSuchergebnisFuer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer, IIAbbildungSucheAdapter adapter, string filter = "")
        {
            // These three assignments must come before any query runs: the SELECT template is
            // formatted later, rows are converted through the factory, and the adapter's own
            // conversion reads columns through the executor it receives here.
            _SqlSelectSuchergebnis = adapter.SqlSelectSuchergebnis();
            _ErzeugeDatenObjektAus = adapter.ErzeugeDatenObjektAus;
            adapter.AbfragenAusfuehrer = Abfragen;
            // A null filter is treated as empty so the Split below cannot throw.
            filter = filter ?? String.Empty;
            // Example: "A@@@B" splits into "A" and "B"; "A" alone yields one element; an empty
            // filter yields one empty element, so index 0 always exists.
            var filterspentenBasierend = filter.Split(new[] {"@@@"}, StringSplitOptions.None);
            // Any filter that is empty or does not split into exactly two parts goes to the base
            // search with the first part only; "A@@@B@@@C" therefore searches with "A".
            if (String.IsNullOrEmpty(filter) || filterspentenBasierend.Length != 2)
            {
                return HoleSuchergebnis(parameter, suchText, maximaleAnzahlTreffer, filterspentenBasierend[0]);
            }
            // With exactly two parts, the first is bound as @Filter and the second as @Kategorie.
            return _HoleSuchergebnisViaZweiParameter(parameter, suchText, maximaleAnzahlTreffer, filterspentenBasierend[0], filterspentenBasierend[1]);
        }

        private ObservableCollection<IAbbildung> _HoleSuchergebnisViaZweiParameter(ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer, string etgrBez, string kategorie)
        {
            // The server parameter is checked and the mapper initialised before the parameter list
            // reads serverParameter.Mandant.
            _PruefeServerParameter(serverParameter);
            _Initialisiere();
            var parameterliste = _ErzeugeParameterFuerMandantSuchtextFilterUndKatekorie(serverParameter, suchText, etgrBez, kategorie);
            // The adapter template holds {0} for the TOP count, so a limit of 50 produces SELECT
            // TOP 50.
            return _FuehreSqlStatementAus(serverParameter, parameterliste.ToArray(), String.Format(_SqlSelectSuchergebnis, maximaleAnzahlTreffer));
        }

        /// <summary>
        /// Builds the four named parameters the adapter SQL may use; the search text passes through
        /// ErsetzeSuchplatzhalter before it is bound.
        /// </summary>
        private System.Collections.Generic.List<IDataParameter> _ErzeugeParameterFuerMandantSuchtextFilterUndKatekorie(ServerParameter serverParameter, string suchText, string etgrBez, string kategorie)
        {
            var parameterliste = new System.Collections.Generic.List<IDataParameter>
                                 {
                                     Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)
                                     , Abfragen.ErzeugeParameter("@SuchText", suchText.ErsetzeSuchplatzhalter())
                                     , Abfragen.ErzeugeParameter("@Filter", etgrBez)
                                     , Abfragen.ErzeugeParameter("@Kategorie", kategorie)
                                 };
            return parameterliste;
        }

        /// <summary>
        /// Delegates to whichever factory the last HoleSuchergebnisFuer call installed.
        /// </summary>
        public override IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return _ErzeugeDatenObjektAus(datensatz);
        }

        /// <summary>
        /// Key checks are skipped; like the statement and parameter overrides below, this takes no
        /// part in the search path.
        /// </summary>
        protected override void _PruefeSchluesselFelder(IAbbildung element)
        {
            // ignore
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // ignore
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(IAbbildung element)
        {
            // ignore
            return new IDataParameter[0];
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(IAbbildung element)
        {
            // ignore
            return new IDataParameter[0];
        }

        /// <summary>
        /// Always sets a new, empty error object; search results are not validated here.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(IAbbildung element)
        {
            AktuelleFehlermeldungen = new FehlerObjekt();
        }

        #endregion
    }
}

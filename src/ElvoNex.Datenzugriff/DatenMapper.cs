/*
 * Generic mapper base that turns SQL statements into lists of domain objects and writes objects
 * back. Errors are collected in AktuelleFehlermeldungen rather than thrown. Each read, save and
 * delete first stores the server parameter and calls _Initialisiere, then runs its statement
 * through _PasseStatementAn and the executor in Abfragen. Reads convert filter criteria into a
 * condition and parameters with a FilterWandler and map rows through ErzeugeDatenObjektAus. Saves
 * run the key check and validation hook, then insert or update by status. A DbException becomes an
 * error entry; other exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Basis aller Mapper: die Unterklassen legen im Konstruktor (über die _Definiere-Methoden) ihre
    /// Statements fest, die Basis führt sie aus, wandelt Filter, prüft und speichert nach Status.
    /// Fehler beim Speichern und Löschen stehen in <see cref="AktuelleFehlermeldungen"/>.
    /// </summary>
    public abstract class DatenMapper<T> : IDatenMapper<T> where T : class, IAbbildung
    {
        #region Felder

        /// <summary>
        /// Marker inside statements where _ErgaenzeStatementUmFilter puts the filter condition.
        /// Without it, the condition is appended to the end of the statement.
        /// </summary>
        protected const string _PlatzhalterWhere = "<<PlatzhalterWhere>>";

        /// <summary>
        /// Statements set by the subclass during construction. An operation whose statement is
        /// still null fails with an exception when it runs.
        /// </summary>
        protected string _SqlSelectAlle;
        protected string _SqlSelectEinen;
        protected string _SqlInsert;
        protected string _SqlUpdate;
        protected string _SqlDelete;
        protected string _SqlDeleteFuerFilter;
        protected string _SqlSelectKurzliste;
        /// <summary>
        /// Format string: {0} receives the maximum hit count, so any literal braces in it must be
        /// doubled.
        /// </summary>
        protected string _SqlSelectSuchergebnis;

        /// <summary>
        /// Last server parameter passed to a public operation, stored by _PruefeServerParameter.
        /// </summary>
        protected ServerParameter _ServerParameter;
        protected IDatenMapperListenVerarbeitung<T> _ListenVerarbeitung;
        /// <summary>
        /// Factory for the list processing. Subclasses replace it before the first operation,
        /// because _Initialisiere calls it anew on every operation.
        /// </summary>
        protected Func<IDatenMapperListenVerarbeitung<T>> _ErzeugeListenVerarbeitung;
        /// <summary>
        /// Replaced by each filter conversion; _ErstelleParameterliste reads whatever conversion
        /// ran last.
        /// </summary>
        protected FilterWandler _FilterWandler = new FilterWandler();

        #endregion

        #region Konstruktoren

        protected DatenMapper()
            : this(null)
        {
        }

        /// <summary>
        /// The two definition hooks run here, before any subclass constructor body. They can rely
        /// on the subclass's field initializers, but not on what its constructor sets.
        /// </summary>
        protected DatenMapper(IDbZugriff dbZugriff)
        {
            Abfragen = new AbfragenAusfuehrer();
            // Without an access, Abfragen falls back to the factory-configured one on first use.
            if (dbZugriff != null)
            {
                Abfragen.Initialisiere(dbZugriff);
            }
            AktuelleFehlermeldungen = new FehlerObjekt();
            _ErzeugeListenVerarbeitung = () => new DatenMapperListenVerarbeitung<T>(Abfragen);
            _DefiniereGenerierteSqlStatements();
            _DefiniereZusaetzlicheSqlStatements();
        }

        #endregion

        #region Eigenschaften

        public IAbfragenAusfuehrer Abfragen { get; protected set; }

        public FehlerObjekt AktuelleFehlermeldungen { get; protected set; }

        #endregion

        #region Vorlagen für die Unterklassen

        /// <summary>
        /// Definiert die Standard-Statements. Wird im Konstruktor aufgerufen.
        /// </summary>
        protected abstract void _DefiniereGenerierteSqlStatements();

        /// <summary>
        /// Definiert weitere Statements. Wird im Konstruktor nach den generierten aufgerufen.
        /// </summary>
        protected virtual void _DefiniereZusaetzlicheSqlStatements()
        {
        }

        public virtual T ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Mappers that read rows must override this; the default throws NotSupportedException
            // with the mapper's type name.
            throw new NotSupportedException(GetType().Name);
        }

        protected virtual T _AktualisiereDatenobjektAus(IDataRecord datensatz, T element)
        {
            return element;
        }

        protected virtual IDataParameter[] _ErstelleParameterListeFuerSpeicherung(T element)
        {
            return new IDataParameter[0];
        }

        protected virtual IDataParameter[] _ErstelleParameterListeFuerLoeschung(T element)
        {
            return new IDataParameter[0];
        }

        /// <summary>
        /// Prüft die Schlüsselfelder; wirft eine <see cref="ArgumentException"/>, wenn eines fehlt.
        /// </summary>
        protected virtual void _PruefeSchluesselFelder(T element)
        {
        }

        protected virtual void _SetzeAktuelleFehlermeldungenFuer(T element)
        {
            // The default replaces the error object with an empty one. Overrides report their
            // validation result through AktuelleFehlermeldungen.
            AktuelleFehlermeldungen = new FehlerObjekt();
        }

        protected virtual void _SetzeEditdat(ServerParameter serverParameter, T element)
        {
        }

        /// <summary>
        /// Passt ein Statement vor der Ausführung an; jedes Statement der Basis läuft hier durch.
        /// </summary>
        protected virtual string _PasseStatementAn(string statement)
        {
            return statement;
        }

        protected virtual void _LiesDatenInListeAus(IDataReader reader, IList<T> liste)
        {
            // Each row goes through creation and then the update hook; the list keeps reader
            // order.
            while (reader.Read())
            {
                liste.Add(ErzeugeUndAktualisiereDatenObjektAus(reader));
            }
        }

        /// <summary>
        /// Die Parameter des gefilterten Statements: @Mandant und die der Filterkriterien.
        /// </summary>
        protected virtual Dictionary<string, object> _ErstelleParameterliste()
        {
            return _FilterWandler.Parameterliste;
        }

        /// <summary>
        /// Setzt die Bedingung der Filterkriterien für den Platzhalter ein oder hängt sie an; mit WHERE, wenn davor keines steht, sonst mit AND.
        /// </summary>
        protected virtual string _ErgaenzeStatementUmFilter(string sqlStatement)
        {
            string bedingung = _FilterWandler.WhereStatement;
            if (string.IsNullOrEmpty(bedingung))
            {
                return sqlStatement.Replace(_PlatzhalterWhere, string.Empty);
            }
            // Example: with condition x = @P and statement SELECT … WHERE a = 1
            // <<PlatzhalterWhere>>, the marker becomes AND x = @P. With no marker and no WHERE,
            // WHERE x = @P is appended after a space. An empty condition only removes the marker.
            int platzhalter = sqlStatement.IndexOf(_PlatzhalterWhere, StringComparison.Ordinal);
            string davor = platzhalter < 0 ? sqlStatement : sqlStatement.Substring(0, platzhalter);
            // Any whole word WHERE before the marker counts, including one inside a subquery or a
            // string literal.
            string verknuepfung = Regex.IsMatch(davor, @"\bWHERE\b", RegexOptions.IgnoreCase) ? "AND " : "WHERE ";
            if (platzhalter >= 0)
            {
                return sqlStatement.Replace(_PlatzhalterWhere, verknuepfung + bedingung);
            }
            return sqlStatement + " " + verknuepfung + bedingung;
        }

        #endregion

        #region Hilfsmethoden

        protected TW _ErmittleWert<TW>(IDataRecord datensatz, string spalte)
        {
            // Goes through the executor, so its IstDieSpalteEnthalten refers to this record.
            return Abfragen.ErmittleWert<TW>(datensatz, spalte);
        }

        protected T ErzeugeUndAktualisiereDatenObjektAus(IDataRecord datensatz)
        {
            return _AktualisiereDatenobjektAus(datensatz, ErzeugeDatenObjektAus(datensatz));
        }

        protected void _PruefeServerParameter(ServerParameter serverParameter)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }
            // Null is rejected before anything runs; a valid parameter is kept in
            // _ServerParameter.
            _ServerParameter = serverParameter;
        }

        protected void _Initialisiere()
        {
            // Each public read, save and delete calls this first, so errors of the previous call
            // are discarded.
            AktuelleFehlermeldungen = new FehlerObjekt();
            _ListenVerarbeitung = _ErzeugeListenVerarbeitung();
        }

        protected void _WandleFilterkriterien(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            // A fresh converter per call keeps conditions and parameters of an earlier filter out
            // of this one.
            _FilterWandler = new FilterWandler();
            _FilterWandler.Wandle(serverParameter, filterkriterien);
        }

        protected ObservableCollection<T> _FuehreSqlStatementAus(ServerParameter serverParameter, string sqlStatement)
        {
            return _FuehreSqlStatementAus(serverParameter, _MandantParameter(serverParameter), sqlStatement);
        }

        protected ObservableCollection<T> _FuehreSqlStatementAus(ServerParameter serverParameter, IDataParameter[] parameter, string sqlStatement)
        {
            var liste = new ObservableCollection<T>();
            try
            {
                // Every read passes through _PasseStatementAn here, so subclasses can wrap it.
                using (IDataReader reader = Abfragen.ErstelleReader(serverParameter, _PasseStatementAn(sqlStatement), parameter, CommandType.Text))
                {
                    _LiesDatenInListeAus(reader, liste);
                }
            }
            catch (DbException fehler)
            {
                // Only DbException is caught. Its message is appended and the rows read so far are
                // returned, so an empty list can mean an error; check AktuelleFehlermeldungen.
                _ErweitereAktuelleFehlermeldungenUm(fehler.Message);
            }
            return liste;
        }

        protected IList<T> _HoleElementeFuer(ServerParameter serverParameter, string sqlStatement, IDataParameter[] parameter)
        {
            _PruefeServerParameter(serverParameter);
            // Does not call _Initialisiere, so errors are added to those already present. A null
            // parameter array means @Mandant only.
            return _FuehreSqlStatementAus(serverParameter, parameter ?? _MandantParameter(serverParameter), sqlStatement);
        }

        protected ObservableCollection<T> _HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, string sqlStatement)
        {
            _PruefeServerParameter(serverParameter);
            // Order matters: errors are reset, then the filter is converted, and only then are the
            // statement and parameters built from that same conversion.
            _Initialisiere();
            _WandleFilterkriterien(serverParameter, filterkriterien);
            string statement = _ErgaenzeStatementUmFilter(sqlStatement);
            return _FuehreSqlStatementAus(serverParameter, _ParameterAus(_ErstelleParameterliste()), statement);
        }

        protected bool _AbbildungIstNichtgeaendert(T element)
        {
            return element.Status == ElementStatus.Unveraendert;
        }

        protected DateTime AktuellesDatum()
        {
            return DateTime.Now;
        }

        protected void _ErweitereAktuelleFehlermeldungenUm(string text)
        {
            _ErweitereAktuelleFehlermeldungenUm(new FehlerObjekt(text));
        }

        protected void _ErweitereAktuelleFehlermeldungenUm(FehlerObjekt fehler)
        {
            // Recreates the error object if a subclass set it to null, then appends.
            if (AktuelleFehlermeldungen == null)
            {
                AktuelleFehlermeldungen = new FehlerObjekt();
            }
            AktuelleFehlermeldungen.AddRange(fehler);
        }

        /// <summary>
        /// Bereitet ein Element zum Speichern vor: Bearbeitungsdatum und Schlüsselfelder.
        /// </summary>
        protected void _BereiteElementVor(ServerParameter serverParameter, T element)
        {
            // The edit date is set before the key check. Key problems are recorded in
            // AktuelleFehlermeldungen, not thrown.
            _SetzeEditdat(serverParameter, element);
            _PruefeSchluesselFelderUndMelde(element);
        }

        private void _PruefeSchluesselFelderUndMelde(T element)
        {
            try
            {
                _PruefeSchluesselFelder(element);
            }
            catch (ArgumentException fehler)
            {
                // Only ArgumentException becomes an error entry carrying the exception message;
                // other exceptions propagate.
                _ErweitereAktuelleFehlermeldungenUm(new FehlerObjekt("Die Schlüsselfelder von " + typeof(T).Name + " sind nicht gültig.", fehler.Message, FehlerNummer.Fehler));
            }
        }

        protected void _FuehrePruefungenDurch(T element)
        {
            // Keeps the errors collected so far. If the validation hook swapped in a new error
            // object, its entries are appended to the previous object, which stays current.
            FehlerObjekt bisher = AktuelleFehlermeldungen;
            _SetzeAktuelleFehlermeldungenFuer(element);
            if (bisher != null && !ReferenceEquals(bisher, AktuelleFehlermeldungen))
            {
                FehlerObjekt neu = AktuelleFehlermeldungen;
                AktuelleFehlermeldungen = bisher;
                _ErweitereAktuelleFehlermeldungenUm(neu);
            }
        }

        protected void _SetzeStatusAufUnveraendert(IList<T> elemente)
        {
            // Marks every element unchanged, as a successful single save does.
            foreach (T element in elemente)
            {
                element.Status = ElementStatus.Unveraendert;
            }
        }

        private IDataParameter[] _MandantParameter(ServerParameter serverParameter)
        {
            return new[] { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };
        }

        private IDataParameter[] _ParameterAus(Dictionary<string, object> parameterliste)
        {
            // One parameter per entry; names are taken as they are and null values become DBNull.
            return parameterliste.Select(p => Abfragen.ErzeugeParameter(p.Key, p.Value)).ToArray();
        }

        #endregion

        #region IDatenMapper

        public virtual void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            // Rebinds the executor. List processing created later by the default delegate uses
            // this same executor instance.
            Abfragen.Initialisiere(dbZugriff);
        }

        public virtual ObservableCollection<T> HoleAlle(ServerParameter serverParameter)
        {
            // Passes an empty criteria list, so the result depends on _SqlSelectAlle and on what
            // the converter yields for no criteria.
            return HoleAlleFuerFilter(serverParameter, new List<Filterkriterium>());
        }

        public virtual ObservableCollection<T> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            return _HoleAlleFuerFilter(serverParameter, filterkriterien, _SqlSelectAlle);
        }

        public virtual ObservableCollection<T> HoleKurzliste(ServerParameter serverParameter)
        {
            _PruefeServerParameter(serverParameter);
            _Initialisiere();
            // No filter: the marker is removed and only @Mandant is passed.
            return _FuehreSqlStatementAus(serverParameter, _SqlSelectKurzliste.Replace(_PlatzhalterWhere, string.Empty));
        }

        public virtual ObservableCollection<T> HoleSuchergebnis(ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer, string filter = "")
        {
            _PruefeServerParameter(serverParameter);
            _Initialisiere();
            // @Filter is always passed, even when the search statement does not use it. @SuchText
            // gets the text after ErsetzeSuchplatzhalter.
            IDataParameter[] parameter = new[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@SuchText", suchText.ErsetzeSuchplatzhalter()),
                Abfragen.ErzeugeParameter("@Filter", filter)
            };
            // Example: maximaleAnzahlTreffer 10 turns TOP {0} into TOP 10.
            return _FuehreSqlStatementAus(serverParameter, parameter, string.Format(_SqlSelectSuchergebnis, maximaleAnzahlTreffer));
        }

        /// <summary>
        /// Prüft das Element und fügt es ein (Status neu) oder ändert es; danach ist es unverändert.
        /// </summary>
        public virtual void Speichere(ServerParameter serverParameter, T element)
        {
            _SpeichereElement(serverParameter, element);
        }

        /// <summary>
        /// Flow: reset, key check, validation hook, then insert or update. Any stage that reports
        /// an error ends the save before the database is touched.
        /// </summary>
        private void _SpeichereElement(ServerParameter serverParameter, T element)
        {
            _PruefeServerParameter(serverParameter);
            _Initialisiere();
            _PruefeSchluesselFelderUndMelde(element);
            if (AktuelleFehlermeldungen.HatFehler())
            {
                return;
            }
            // Replacing the error object here loses nothing, since the key check has just found no
            // error.
            _SetzeAktuelleFehlermeldungenFuer(element);
            if (AktuelleFehlermeldungen != null && AktuelleFehlermeldungen.HatFehler())
            {
                return;
            }
            // Only Neu selects the insert; every other status, including Unveraendert, runs the
            // update.
            string statement = element.Status == ElementStatus.Neu ? _SqlInsert : _SqlUpdate;
            try
            {
                Abfragen.FuehreStatementAus(serverParameter, _PasseStatementAn(statement), _ErstelleParameterListeFuerSpeicherung(element), CommandType.Text);
                // Set only after success. After a DbException the status stays, so a retry repeats
                // the same statement.
                element.Status = ElementStatus.Unveraendert;
            }
            catch (DbException fehler)
            {
                _ErweitereAktuelleFehlermeldungenUm(fehler.Message);
            }
        }

        /// <summary>
        /// Speichert die Elemente wie die Basis ein einzelnes, ohne die Überschreibungen von <see cref="Speichere"/>
        /// (die Unterklassen bereiten die Elemente in ihrem SpeichereListe selbst vor); bricht beim ersten Fehler ab.
        /// </summary>
        public virtual void SpeichereListe(ServerParameter serverParameter, IList<T> elemente)
        {
            // Errors are collected separately because each _SpeichereElement call resets
            // AktuelleFehlermeldungen.
            var fehler = new FehlerObjekt();
            foreach (T element in elemente)
            {
                _SpeichereElement(serverParameter, element);
                fehler.AddRange(AktuelleFehlermeldungen);
                // Stops at the first element with an error. Statements of earlier elements have
                // already run, and later elements are not attempted. An empty list leaves an empty
                // error object.
                if (AktuelleFehlermeldungen != null && AktuelleFehlermeldungen.HatFehler())
                {
                    break;
                }
            }
            AktuelleFehlermeldungen = fehler;
        }

        public virtual void Loesche(ServerParameter serverParameter, T element)
        {
            Loesche(serverParameter, element, _SqlDelete);
        }

        public virtual void Loesche(ServerParameter serverParameter, T element, string sqlStatement)
        {
            // Deletes without a key check or status change. Any statement can be passed; it gets
            // the element's deletion parameters.
            _PruefeServerParameter(serverParameter);
            _Initialisiere();
            try
            {
                Abfragen.FuehreStatementAus(serverParameter, _PasseStatementAn(sqlStatement), _ErstelleParameterListeFuerLoeschung(element), CommandType.Text);
            }
            catch (DbException fehler)
            {
                _ErweitereAktuelleFehlermeldungenUm(fehler.Message);
            }
        }

        public virtual void LoescheFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            _PruefeServerParameter(serverParameter);
            _Initialisiere();
            _WandleFilterkriterien(serverParameter, filterkriterien);
            // Condition and parameters come from the same conversion; a DbException becomes an
            // error entry.
            string statement = _ErgaenzeStatementUmFilter(_SqlDeleteFuerFilter);
            try
            {
                Abfragen.FuehreStatementAus(serverParameter, _PasseStatementAn(statement), _ParameterAus(_ErstelleParameterliste()), CommandType.Text);
            }
            catch (DbException fehler)
            {
                _ErweitereAktuelleFehlermeldungenUm(fehler.Message);
            }
        }

        #endregion
    }
}

/*
 * Builds the SQL fragments for one evaluation process from its result columns and time ranges. It
 * produces column declarations for a create statement, the select list for the insert, summed
 * reads of the prefixed columns, the process filter, and a time-range condition with its
 * parameters. Create and read fragments name columns as "data_" plus the process prefix plus the
 * column name, while the insert select aliases by the bare column name. Time ranges are collected
 * with FuegeZeitraumHinzu, and SetzeZeitraumFilter must run before LiesZeitraumStatement or
 * LiesZeitraumParameter, which return null until then. PasseFilterkriterienAn and
 * PasseSpaltenlisteAn change the passed criteria and the shared column objects in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class Auswertungsvorgang : IAuswertungsvorgang, IEquatable<Auswertungsvorgang>
    {
        /// <summary>
        /// Prepended to the process prefix to form the physical column names, e.g. prefix "vk_" and
        /// column "menge" give "data_vk_menge".
        /// </summary>
        private const string _TabellenspaltenPraefix = "data_";
        /// <summary>
        /// Keeps only groups whose summed bkor_menge is not zero.
        /// </summary>
        private const string _HavingKlausel = "HAVING SUM(bkor_menge) <> 0";

        private readonly string _Vorgangspraefix;
        private readonly string _Vorgangsfilter;
        private readonly bool _VorzeichenUmdrehen = false;
        private readonly bool _SpaltenBeruecksichtigen = true;
        private readonly IList<Ergebnisspalte> _Spaltenliste;
        /// <summary>
        /// Null until SetzeZeitraumFilter runs, then the parenthesised OR condition, or "" when no
        /// time range contributed a part.
        /// </summary>
        private string _ZeitraumStatement;
        /// <summary>
        /// Null until SetzeZeitraumFilter runs, then the parameters of every added time range,
        /// keyed by parameter name.
        /// </summary>
        private Dictionary<string, object> _ZeitraumParameter;
        /// <summary>
        /// Decides which kinds of time range SetzeZeitraumFilter takes into the condition.
        /// </summary>
        private bool _VorgangMonatsFrequenz;
        public bool VorgangMonatsfrequenz
        {
            get { return _VorgangMonatsFrequenz; }
            set { _VorgangMonatsFrequenz = value; }
        }

        public override string ToString()
        {
            return string.Format("Praefix: {0}, Filter: {1}", _Vorgangspraefix, _Vorgangsfilter);
        }

        /// <summary>
        /// Filled only through FuegeZeitraumHinzu, which skips null; the order here decides the
        /// number each range is given in SetzeZeitraumFilter.
        /// </summary>
        private readonly IList<IZeitraum> _Zeitraeume = new List<IZeitraum>();

        public Auswertungsvorgang(IList<Ergebnisspalte> spaltenliste,
            string praefix, string vorgangsfilter,
            bool vorzeichenUmdrehen,
            bool spaltenBeruecksichtigen = true)
        {
            // A null list, or a null or empty prefix or filter, raises ArgumentException naming
            // the argument; both switchable flags then start as true.
            if (spaltenliste == null) throw new ArgumentException("Spaltenliste");
            if (string.IsNullOrEmpty(praefix))
            {
                throw new ArgumentException("Vorgangspraefix");
            }
            if (string.IsNullOrEmpty(vorgangsfilter))
            {
                throw new ArgumentException("Vorgangsfilter");
            }
            _Spaltenliste = spaltenliste;
            _Vorgangspraefix = praefix;
            _Vorgangsfilter = vorgangsfilter;
            _VorzeichenUmdrehen = vorzeichenUmdrehen;
            _SpaltenBeruecksichtigen = spaltenBeruecksichtigen;
            SpaltenImCreateBeruecksichtigen = true;
            HavingBeruecksichtigen = true;
        }
        public bool SpaltenImCreateBeruecksichtigen { get; set; }
                                    
        public IList<Ergebnisspalte> Spaltenliste
        {
            get
            {
                return _Spaltenliste;
            }
        }

        public bool VorzeichenUmdrehen
        {
            get
            {
                return _VorzeichenUmdrehen;
            }
        }

        public bool SpaltenBeruecksichtigen
        {
            get
            {
                return _SpaltenBeruecksichtigen;
            }
        }
        public bool HavingBeruecksichtigen { get; set; }

        public string ErmittleHavingKlausel()
        {
            return _HavingKlausel;
        }

        public string ErmittleCreateStatement()
        {
            // Returns "" when either column flag is off, otherwise comma-separated "name
            // declaration" pairs, e.g. columns menge and wert with prefix "vk_" give
            // "data_vk_menge <decl>, data_vk_wert <decl>"; an empty column list gives "".
            if (!_SpaltenBeruecksichtigen)
            {
                return string.Empty;
            }
            if (!SpaltenImCreateBeruecksichtigen)
            {
                return string.Empty;
            }
            string spaltenpraefix = _TabellenspaltenPraefix + _Vorgangspraefix;

            List<string> spalten = new List<string>();
            foreach (Ergebnisspalte spalte in _Spaltenliste)
            {
                spalten.Add(spaltenpraefix + spalte.Name + " " + spalte.SqlDeklaration);
            }
            return string.Join(", ", spalten);
        }

        /// <summary>
        /// Each column Statement is used as a format string whose {0} receives " * -1" when the
        /// sign is flipped and "" otherwise, aliased by the bare column name, e.g. Statement
        /// "SUM(x{0})" becomes "SUM(x * -1) AS menge". It is built regardless of the two column
        /// flags.
        /// </summary>
        public virtual string ErmittleSelectFuerInsert()
        {
            List<string> spalten = new List<string>();
            
            string faktor = string.Empty;
            if (_VorzeichenUmdrehen)
            {
                faktor = " * -1";
            }

            foreach (Ergebnisspalte spalte in _Spaltenliste)
            {
                spalten.Add(string.Format(spalte.Statement, faktor) + " AS " + spalte.Name);
            }
            return string.Join(", ", spalten);
        }

        /// <summary>
        /// Lists the prefixed column names comma-separated, regardless of the column flags.
        /// </summary>
        public virtual string ErmittleErgebnisspaltenliste()
        {
            string spaltenpraefix = ErmittleSpaltenpraefix();

            List<string> spalten = new List<string>();
            foreach (Ergebnisspalte spalte in _Spaltenliste)
            {
                spalten.Add(spaltenpraefix + spalte.Name);
            }
            return string.Join(", ", spalten);
        }

        public string ErmittleFilter()
        {
            return _Vorgangsfilter;
        }


        /// <summary>
        /// Rewrites the criteria in place and returns the same list instance; criteria on
        /// attr_geschlecht, attr_key_stkz or attr_key_kond become criteria on bkor_key_agru whose
        /// value is a subselect of matching attr_key_agru values.
        /// </summary>
        public virtual IList<Filterkriterium> PasseFilterkriterienAn(IList<Filterkriterium> filter)
        {
            _PasseFilterkriterienFuerGeschlechtAn(filter);
            _PasseFilterkriterienFuerSortimentkennzeichenAn(filter);
            _PasseFilterkriterienFuerKonditionengruppenAn(filter);
            return filter;
        }
        
        private void _PasseFilterkriterienFuerGeschlechtAn(IEnumerable<Filterkriterium> filter)
        {
            // Exact, case-sensitive field match; criteria with a blank Tabellenfeld are skipped.
            var geschlechtFilter = filter.Where(
                    x => !string.IsNullOrWhiteSpace(x.Tabellenfeld) &&  x.Tabellenfeld.Equals("attr_geschlecht"))
                    .ToList();
            if (!geschlechtFilter.Any())
            {
                return;
            }

            foreach (Filterkriterium filterGeschlecht in geschlechtFilter)
            {
                _PasseFilterFuerAttrGeschlechtAn(filterGeschlecht);
            }
        }

        private void _PasseFilterkriterienFuerSortimentkennzeichenAn(IEnumerable<Filterkriterium> filter)
        {
            var stkzFilter = filter.Where(
                    x => !string.IsNullOrWhiteSpace(x.Tabellenfeld) && x.Tabellenfeld.Equals("attr_key_stkz"))
                    .ToList();
            if (!stkzFilter.Any())
            {
                return;
            }

            foreach (Filterkriterium filterStkz in stkzFilter)
            {
                _PasseFilterFuerAttrStkzAn(filterStkz);
            }
        }


        private void _PasseFilterkriterienFuerKonditionengruppenAn(IEnumerable<Filterkriterium> filter)
        {
            var kondFilter = filter.Where(
                    x => !string.IsNullOrWhiteSpace(x.Tabellenfeld) && x.Tabellenfeld.Equals("attr_key_kond"))
                    .ToList();
            if (!kondFilter.Any())
            {
                return;
            }

            foreach (Filterkriterium filterKond in kondFilter)
            {
                _PasseFilterFuerAttrKondAn(filterKond);
            }
        }
        
        /// <summary>
        /// Replaces every occurrence of zuErsetzen in each column Statement that contains it; the
        /// Ergebnisspalte objects themselves are changed, so every holder of the same list sees the
        /// new statements.
        /// </summary>
        public void PasseSpaltenlisteAn(string zuErsetzen, string neuerWert)
        {
            foreach (Ergebnisspalte spalte in _Spaltenliste.Where(spalte => spalte.Statement.Contains(zuErsetzen)))
            {
                spalte.Statement = spalte.Statement.Replace(zuErsetzen, neuerWert);
            }
        }

        /// <summary>
        /// Moves the criterion to bkor_key_agru and wraps its value as the IN list of a subselect
        /// limited to the row's mandant, e.g. value "1, 2" becomes "SELECT attr_key_agru FROM
        /// dbo.attr WHERE attr_mandant = bkor_mandant AND attr_geschlecht IN (1, 2)".
        /// </summary>
        private static void _PasseFilterFuerAttrGeschlechtAn(Filterkriterium filterGeschlecht)
        {
            filterGeschlecht.Tabellenfeld = "bkor_key_agru";
            filterGeschlecht.Wert =
                string.Format(
                    "SELECT attr_key_agru FROM dbo.attr WHERE attr_mandant = bkor_mandant AND attr_geschlecht IN ({0})",
                    filterGeschlecht.Wert);
        }

        /// <summary>
        /// Same rewrite as for the gender criterion, matching on attr_key_stkz.
        /// </summary>
        private static void _PasseFilterFuerAttrStkzAn(Filterkriterium filterStkz)
        {
            filterStkz.Tabellenfeld = "bkor_key_agru";
            filterStkz.Wert =
                string.Format(
                    "SELECT attr_key_agru FROM dbo.attr WHERE attr_mandant = bkor_mandant AND attr_key_stkz IN ({0})",
                    filterStkz.Wert);
        }

        /// <summary>
        /// Same rewrite as for the gender criterion, matching on attr_key_kond.
        /// </summary>
        private static void _PasseFilterFuerAttrKondAn(Filterkriterium filterKond)
        {
            filterKond.Tabellenfeld = "bkor_key_agru";
            filterKond.Wert =
                string.Format(
                    "SELECT attr_key_agru FROM dbo.attr WHERE attr_mandant = bkor_mandant AND attr_key_kond IN ({0})",
                    filterKond.Wert);
        }

        public string ErmittleSelectFuerHolenDerDaten()
        {
            // Returns "" when either column flag is off; otherwise sums each prefixed column under
            // its own name, e.g. "SUM(data_vk_menge) AS data_vk_menge".
            if (!_SpaltenBeruecksichtigen)
            {
                return string.Empty;
            }
            if (!SpaltenImCreateBeruecksichtigen)
            {
                return string.Empty;
            }
            string spaltenpraefix = ErmittleSpaltenpraefix();

            List<string> spalten = new List<string>();
            foreach (Ergebnisspalte spalte in _Spaltenliste)
            {
                string spaltenname = spaltenpraefix + spalte.Name;
                spalten.Add("SUM(" + spaltenname + ") AS " + spaltenname);
            }
            return string.Join(", ", spalten);
        }

        public string ErmittleSpaltenpraefix()
        {
            return _TabellenspaltenPraefix + _Vorgangspraefix;
        }

        public void FuegeZeitraumHinzu(IZeitraum zeitraum)
        {
            if (zeitraum != null)
            {
                _Zeitraeume.Add(zeitraum);
            }
        }

        /// <summary>
        /// Rebuilds statement and parameters from scratch on each call, so repeated calls do not
        /// accumulate parts.
        /// </summary>
        public void SetzeZeitraumFilter()
        {
            _SetzeZeitraumfilterZurueck();
            // Each range is told its number before its statement part and parameters are read, so
            // ranges get 0, 1, 2 in list order.
            int zeitraumNummer = 0;
            foreach (IZeitraum zeitraum in _Zeitraeume)
            {
                if (zeitraum != null)
                {
                    zeitraum.SetzeStatementFuerZeitraumNummer(zeitraumNummer);
                    // A part is included only when the range kind and VorgangMonatsfrequenz agree:
                    // Hilf_Kalenderjahr, Monatsfreqzeitraeum_Monat and DynamischesZeitrauminterval
                    // only when the flag is true, all other kinds only when it is false.
                    // Parameters of every range are added either way.
                    if (zeitraum.Art != ZeitraumArt.Hilf_Kalenderjahr
                        && zeitraum.Art != ZeitraumArt.Monatsfreqzeitraeum_Monat 
                        && zeitraum.Art != ZeitraumArt.DynamischesZeitrauminterval
                        && !_VorgangMonatsFrequenz)
                    {
                        _ZeitraumStatement = _ZeitraumStatement + zeitraum.LiesStatementTeil() + " OR ";
                    }
                    else if((zeitraum.Art == ZeitraumArt.Hilf_Kalenderjahr 
                            || zeitraum.Art == ZeitraumArt.Monatsfreqzeitraeum_Monat 
                            || zeitraum.Art == ZeitraumArt.DynamischesZeitrauminterval)
                            && _VorgangMonatsFrequenz)
                    {
                        _ZeitraumStatement = _ZeitraumStatement + zeitraum.LiesStatementTeil() + " OR ";
                    }

                    foreach (var paramWert in zeitraum.LiesStatementParameter())
                    {
                        // Dictionary.Add throws ArgumentException if two ranges yield the same
                        // parameter key.
                        _ZeitraumParameter.Add(paramWert.Key, paramWert.Value);
                    }
                    zeitraumNummer = zeitraumNummer + 1;
                }
            }


            // Strips the trailing " OR " and adds parentheses, e.g. parts "A" and "B" give "A OR B
            // OR " and then "(A OR B)"; with no included part the statement stays "".
            if (_ZeitraumStatement.Length > 0)
            {
                _ZeitraumStatement = _ZeitraumStatement.Substring(0, _ZeitraumStatement.Length - " OR ".Length);
                _ZeitraumStatement = "(" + _ZeitraumStatement + ")";
            }
        }

        public string LiesZeitraumStatement()
        {
            return _ZeitraumStatement;
        }

        public Dictionary<string, object> LiesZeitraumParameter()
        {
            return _ZeitraumParameter;
        }

        public IList<IZeitraum> LiesZeitraeume()
        {
            return _Zeitraeume;
        }

        public bool WerdenSpaltenBeruecksichtigt()
        {
            return _SpaltenBeruecksichtigen;
        }

        /// <summary>
        /// Returns a new list without the calendar-week/season-type and season-number/type levels;
        /// the passed list is left unchanged. Subclasses can choose other levels to drop.
        /// </summary>
        public  virtual IList<Auswertungsgruppierungsebene> EntferneGruppierungNichtFuerAnzeige(
            IList<Auswertungsgruppierungsebene> gruppierungsebenen)
        {
            return gruppierungsebenen.Where(ge =>
                                            ge.EbenenTyp != GruppierungsebeneTyp.KalenderwocheUndSaisontyp &&
                                            ge.EbenenTyp != GruppierungsebeneTyp.SaisonnummerUndTyp).ToList();
        }

        /// <summary>
        /// Removes every "vz1_" and "vz2_" occurrence, e.g. "vz1_ums" gives "ums".
        /// </summary>
        public string ErmittleVorgangspraeFix()
        {
            return _Vorgangspraefix.Replace("vz1_", string.Empty).Replace("vz2_", string.Empty);
        }

        /// <summary>
        /// Concatenates the parts in fixed order without separators, so each part must carry its
        /// own keywords and surrounding whitespace.
        /// </summary>
        public virtual string ErmittleSqlStatement(string dateFirstFuerWochentag, string insertStatementErsterTeil,
            string zielSpaltenliste, string quellSpaltenliste,
            string fromClause, string whereClause, string groupByClause, string havingClause,
            string gruppierungsSpaltenFuerErgebnis)
        {
            return dateFirstFuerWochentag + insertStatementErsterTeil + zielSpaltenliste + quellSpaltenliste +
                fromClause + whereClause + groupByClause + havingClause;

        }

        /// <summary>
        /// Called first in SetzeZeitraumFilter; the fresh dictionary keeps earlier parameters from
        /// remaining.
        /// </summary>
        protected void _SetzeZeitraumfilterZurueck()
        {
            _ZeitraumStatement = "";
            _ZeitraumParameter = new Dictionary<string, object>();
        }

        #region Gleichheitsvergleich

        /// <summary>
        /// Compares prefix, filter and both fixed flags, then column and time-range lists as sets
        /// in both directions via Contains, so order and duplicates are ignored (e.g. [a, a, b]
        /// equals [b, a]), then the built statement and the parameter dictionaries through
        /// object.Equals. SpaltenImCreateBeruecksichtigen, HavingBeruecksichtigen and
        /// VorgangMonatsfrequenz are not compared.
        /// </summary>
        public bool Equals(Auswertungsvorgang other)
        {
            if (!string.Equals(_Vorgangspraefix, other._Vorgangspraefix))
            {
                return false;
            }
            if (!string.Equals(_Vorgangsfilter, other._Vorgangsfilter))
            {
                return false;
            }
            if (!_VorzeichenUmdrehen.Equals(other._VorzeichenUmdrehen))
            {
                return false;
            }
            if (!_SpaltenBeruecksichtigen.Equals(other._SpaltenBeruecksichtigen))
            {
                return false;
            }
            if (!_Spaltenliste.All(other._Spaltenliste.Contains))
            {
                return false;
            }
            if (!other._Spaltenliste.All(_Spaltenliste.Contains))
            {
                return false;
            }
            if (!_Zeitraeume.All(other._Zeitraeume.Contains))
            {
                return false;
            }
            if (!other._Zeitraeume.All(_Zeitraeume.Contains))
            {
                return false;
            }
            if (!string.Equals(_ZeitraumStatement, other._ZeitraumStatement))
            {
                return false;
            }
            return Equals(_ZeitraumParameter, other._ZeitraumParameter);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact type match, so a base instance never equals a subclass instance.
            if (obj.GetType() != GetType()) return false;
            return Equals((Auswertungsvorgang) obj);
        }

        public override int GetHashCode()
        {
            // Mixes the fields by multiplying by 397 and XOR; unchecked lets the multiplication
            // wrap instead of throwing.
            unchecked
            {
                int hashCode = (_Vorgangspraefix != null ? _Vorgangspraefix.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (_Vorgangsfilter != null ? _Vorgangsfilter.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ _VorzeichenUmdrehen.GetHashCode();
                hashCode = (hashCode*397) ^ _SpaltenBeruecksichtigen.GetHashCode();
                hashCode = (hashCode*397) ^ (_Spaltenliste != null ? _Spaltenliste.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (_Zeitraeume != null ? _Zeitraeume.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (_ZeitraumStatement != null ? _ZeitraumStatement.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (_ZeitraumParameter != null ? _ZeitraumParameter.GetHashCode() : 0);
                return hashCode;
            }
        }

        #endregion Gleichheitsvergleich
    }
}

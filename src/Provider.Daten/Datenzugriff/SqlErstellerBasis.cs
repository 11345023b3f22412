/*
 * Collects the tables referenced by a tree of filter criteria and concatenates the matching join
 * texts, taken from a dictionary keyed by table name, into PlatzhalterJoin. Table names are
 * derived from field names, and each distinct table contributes its join once. Derived builders
 * reuse the table extraction and the duplicate-tracking join lookup.
 */
using ElvoNex;
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Linq;

namespace ElvoNex.Datenzugriff
{
    public class SqlErstellerBasis : ISqlErstellerBasis
    {
        protected Dictionary<string, string> _FilterJoins;
        protected IList<Filterkriterium> _Filter;
        protected IList<string> _TabellenListeAusFilter;
        protected ServerParameter _ServerParameter;
        
        public IList<string> TabellenListe { get; set; }
        public string PlatzhalterFeldListe { get; set; }
        public string PlatzhalterJoin { get; set; }

        public SqlErstellerBasis(Dictionary<string, string> filterJoins)
        {
            _FilterJoins = filterJoins;
        }

        /// <summary>
        /// Placeholders are cleared first, so with no filters both stay empty. On a derived
        /// instance, the overridden join method runs.
        /// </summary>
        public void Erstelle(ServerParameter parameter, IList<Filterkriterium> filter)
        {
            _InitialisierePlatzhalter();

            if (!filter.Any()) return;

            _UebernehmeParameter(parameter, filter);
            _ErstelleListe();
            _ErstellePlatzhalterJoin();
        }

        protected virtual void _InitialisierePlatzhalter()
        {
            PlatzhalterFeldListe = string.Empty;
            PlatzhalterJoin = string.Empty;
        }

        private void _UebernehmeParameter(ServerParameter parameter, IList<Filterkriterium> filter)
        {
            _ServerParameter = parameter;
            _Filter = filter;
        }

        protected virtual void _ErstelleListe()
        {
            _ErstelleTabellenListeAusFilterListe();
            TabellenListe = _TabellenListeAusFilter.Distinct().ToList();
        }

        protected void _ErstelleTabellenListeAusFilterListe()
        {
            _TabellenListeAusFilter = new List<string>();

            foreach (var filter in _Filter)
            {
                _ErstelleTabellenListeAusFilter(filter);
            }
        }

        /// <summary>
        /// Nested criteria are visited first, so their tables come before the parent's own field
        /// table.
        /// </summary>
        private void _ErstelleTabellenListeAusFilter(Filterkriterium filter)
        {
            if (filter.FilterListe != null && filter.FilterListe.Any())
            {
                foreach (var filterkriterium in filter.FilterListe)
                {
                    _ErstelleTabellenListeAusFilter(filterkriterium);
                }
            }

            if (!string.IsNullOrWhiteSpace(filter.Tabellenfeld))
            {
                _TabellenListeAusFilter.Add(_ErmittelTabellenNamenAusFeldname(filter.Tabellenfeld));
            }
        }

        protected virtual void _ErstellePlatzhalterJoin()
        {
            if (!TabellenListe.Any()) return;

            foreach (var tabelle in TabellenListe.Distinct())
            {
                PlatzhalterJoin += _HoleJoinWhenVorhanden(tabelle);
            }
        }

        /// <summary>
        /// A table without an entry yields an empty string and adds nothing to the join text.
        /// </summary>
        protected string _HoleJoinWhenVorhanden(string key)
        {
            return _FilterJoins.ContainsKey(key) ? _FilterJoins[key] : string.Empty;
        }

        /// <summary>
        /// The key is recorded even when the dictionary has no join for it, so later requests for
        /// it also yield an empty string.
        /// </summary>
        protected string _HoleJoinWhenVorhanden(string key, List<string> gejointeTabellen)
        {
            if (gejointeTabellen.Contains(key)) return string.Empty;

            gejointeTabellen.Add(key);
            return _HoleJoinWhenVorhanden(key);
        }

        /// <summary>
        /// Takes the four characters before the first underscore. For example, "kund_kurz" gives
        /// "kund" and "a.agru_memo" gives "agru", while "ab_cd" or a field without an underscore is
        /// returned whole.
        /// </summary>
        protected string _ErmittelTabellenNamenAusFeldname(string feld)
        {
            if (string.IsNullOrWhiteSpace(feld)) return string.Empty;

            var unterstrichPosition = feld.IndexOf('_');

            if (unterstrichPosition == -1 || unterstrichPosition < 4) return feld;

            return feld.Substring(unterstrichPosition - 4, 4);
        } 

    }
}

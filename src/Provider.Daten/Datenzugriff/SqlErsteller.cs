/*
 * Builds the SQL text fragments for a configurable list: the field list, the joins and the ORDER
 * BY clause, which are exposed as placeholder properties for the caller to insert. Erstelle
 * collects fields and tables from the chosen result columns through their list definitions and
 * adds the tables referenced by the filter criteria. It then derives the fragments from those
 * lists. For an encrypted database, known encrypted columns are wrapped in DECRYPTBYKEY, and
 * ErgaenzeStatementWennVerschluesselteDb surrounds a statement with the commands that open and
 * close the symmetric key. Join texts come from the base class's filter-join dictionary, extended
 * by dependent joins per table.
 */
using ElvoNex;
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    public class SqlErsteller : SqlErstellerBasis, ISqlErsteller
    {
        /// <summary>
        /// Prefix and suffix used by ErgaenzeStatementWennVerschluesselteDb; DECRYPTBYKEY in the
        /// field list only returns values while this key is open.
        /// </summary>
        private const string _SqlKeyOpen = "OPEN SYMMETRIC KEY [KEY_FENNEBEX_DSGVO] DECRYPTION BY CERTIFICATE CERT_FENNEBEX_DSGVO; ";
        private const string _SqlKeyClose = " CLOSE SYMMETRIC KEY [KEY_FENNEBEX_DSGVO];";

        public string PlatzhalterOrderBy { get; set; }

        protected Dictionary<int, ListenDefinition> _ListenDefinitionen;
        private IList<Ferg> _FilterErgebnisse;
        protected IList<string> _FeldListe;
        protected bool _IstDieDbVerschluesselt;
        /// <summary>
        /// Maps a table to the tables whose joins are emitted just before its own; it is not null
        /// after construction.
        /// </summary>
        protected Dictionary<string, List<string>> _AbhaengigeJoins;

        /// <summary>
        /// Starts without list definitions, so the ones passed to the first Erstelle call are used.
        /// </summary>
        public SqlErsteller() : base(new FilterJoinsAgru())
        {
            _ListenDefinitionen = null;
            _AbhaengigeJoins = new Dictionary<string, List<string>>();
        }

        public SqlErsteller(Dictionary<int, ListenDefinition> listenDefinitionen, Dictionary<string, string> filterJoins, bool istDieDbVerschluesselt) : this(listenDefinitionen, filterJoins, istDieDbVerschluesselt, null)
        {
        }

        public SqlErsteller(Dictionary<int, ListenDefinition> listenDefinitionen, Dictionary<string, string> filterJoins, bool istDieDbVerschluesselt, Dictionary<string, List<string>> abhaengigeJoins) : base(filterJoins)
        {
            _ListenDefinitionen = listenDefinitionen;
            _IstDieDbVerschluesselt = istDieDbVerschluesselt;
            _AbhaengigeJoins = abhaengigeJoins ?? new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// Placeholders are reset first, so when both the result columns and the filters are empty,
        /// the fragments stay empty instead of keeping a previous run's text.
        /// </summary>
        public void Erstelle(ServerParameter parameter, IList<Filterkriterium> filter, IList<Ferg> filterErgebnisse, ArtikellistenDefinitionen listenDefinitionen)
        {
            _InitialisierePlatzhalter();

            if (!filterErgebnisse.Any() && !filter.Any()) return;

            _UebernehmeParameter(parameter, filter, filterErgebnisse, listenDefinitionen);

            _ErstelleListen();
            _ErstellePlatzhalterFeldListe();
            _ErstellePlatzhalterJoin();
            _ErstellePlatzhalterOrderBy();
        }

        public string ErgaenzeStatementWennVerschluesselteDb(string sqlStatement)
        {
            // For example, with encryption "SELECT x" becomes the open command, a space, "SELECT
            // x; " and the close command; otherwise the statement is returned unchanged.
            return _IstDieDbVerschluesselt ? _SqlKeyOpen + " " + sqlStatement + "; " + _SqlKeyClose : sqlStatement;
        }
   
        private void _UebernehmeParameter(ServerParameter parameter, IList<Filterkriterium> filter, IList<Ferg> filterErgebnisse, ArtikellistenDefinitionen listenDefinitionen)
        {
            _ServerParameter = parameter;
            _Filter = filter;
            _FilterErgebnisse = filterErgebnisse;
            // Definitions given to the constructor take precedence. After the first Erstelle on a
            // default-built instance, later calls keep those first definitions.
            if (_ListenDefinitionen == null) _ListenDefinitionen = listenDefinitionen;
        }

        protected override void _InitialisierePlatzhalter()
        {
            base._InitialisierePlatzhalter();
            PlatzhalterOrderBy = string.Empty;
        }

        private void _ErstelleListen()
        {
            // Both lists are rebuilt on each call; duplicates are allowed here and removed when
            // the fragments are built.
            _FeldListe = new List<string>();
            TabellenListe = new List<string>();
                
            foreach (var ferg in _FilterErgebnisse)
            {
                _ErstelleListenFuerVorhandeneReferenzen(ferg.ferg_listenreferenz);
            }

            _ErweitereListeUmTabellenAusFilter();
        }

        private void _ErweitereListeUmTabellenAusFilter()
        {
            _ErstelleTabellenListeAusFilterListe();
            // Filter tables are deduplicated only among themselves; the combined list is
            // deduplicated in _ErstellePlatzhalterJoin.
            TabellenListe.AddRange(_TabellenListeAusFilter.Distinct());
        }

        /// <summary>
        /// A reference without a definition is logged and skipped instead of failing the whole
        /// build.
        /// </summary>
        private void _ErstelleListenFuerVorhandeneReferenzen(short listenreferenz)
        {
            if (_GibtEsEinenEintragMitDerListenreferenz(listenreferenz))
            {
                _FuegeElementeInDieListenEin(listenreferenz);
            }
            else
            {
                _SchreibeEineFehlermeldung(listenreferenz);
            }
        }

        /// <summary>
        /// Virtual so derived builders can collect other elements; a definition contributes its
        /// field and its table only when each is non-empty.
        /// </summary>
        protected virtual void _FuegeElementeInDieListenEin(short listenreferenz)
        {
            var spaltenDefinition = _ListenDefinitionen[listenreferenz];

            if (!string.IsNullOrEmpty(spaltenDefinition.Feldname))
            {
                _FeldListe.Add(spaltenDefinition.Feldname);
            }

            if (!string.IsNullOrEmpty(spaltenDefinition.Tabelle))
            {
                TabellenListe.Add(spaltenDefinition.Tabelle);
            }
        }

        private void _SchreibeEineFehlermeldung(short listenreferenz)
        {
            LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, $"Die Dictionary ArtikellistenDefinitionen enthält keinen Eintrag mit dem Key {listenreferenz}.", _ServerParameter.UserId, "SqlErsteller", null);
        }

        private bool _GibtEsEinenEintragMitDerListenreferenz(short listenreferenz)
        {
            return _ListenDefinitionen.ContainsKey(listenreferenz);
        }

        protected virtual void _ErstellePlatzhalterFeldListe()
        {
            // Distinct keeps the first occurrence of each field, so the column order follows the
            // result columns.
            PlatzhalterFeldListe = string.Join(", ", _FeldListe.Distinct());

            if (!_IstDieDbVerschluesselt) return;

            // Replace matches substrings anywhere in the joined list and aliases each decrypted
            // value back to its column name, so the result keeps the same column names. The four
            // adre_ name fields go through the SafeReplace extension with a true flag.
            PlatzhalterFeldListe = PlatzhalterFeldListe
                .Replace("kund_kurz", "CAST(DECRYPTBYKEY(kund_kurz) AS CHAR(12)) AS kund_kurz")
                .Replace("kdap_name", "CAST(DECRYPTBYKEY(kdap_name) AS nvarchar(120)) AS kdap_name")
                .Replace("adre_email", "CAST(DECRYPTBYKEY(adre_email) AS char(80)) AS adre_email")
                .Replace("adre_telefon", "CAST(DECRYPTBYKEY(adre_telefon) AS char(16)) AS adre_telefon")
                .SafeReplace("adre_firma", "CAST(DECRYPTBYKEY(adre_firma) AS varchar(60)) AS adre_firma", true)
                .SafeReplace("adre_firma2", "CAST(DECRYPTBYKEY(adre_firma2) AS varchar(60)) AS adre_firma2", true)
                .SafeReplace("adre_name1", "CAST(DECRYPTBYKEY(adre_name1) AS varchar(60)) AS adre_name1", true)
                .SafeReplace("adre_name2", "CAST(DECRYPTBYKEY(adre_name2) AS varchar(60)) AS adre_name2", true);
        }

        /// <summary>
        /// Join order matters because later joins can refer to earlier tables. The agru and aaus
        /// joins come first and are added whenever the dictionary has them and any table is listed.
        /// Bkop follows when bkop or lief is listed, and attr pulls in farb and matr before the
        /// remaining tables and ages after them. gejointeTabellen makes sure each key is emitted at
        /// most once.
        /// </summary>
        protected override void _ErstellePlatzhalterJoin()
        {
            if (!TabellenListe.Any()) return;
            TabellenListe = TabellenListe.Distinct().ToList();

            var gejointeTabellen = new List<string>();
            
            PlatzhalterJoin += _HoleJoinWhenVorhanden("agru", gejointeTabellen);
            PlatzhalterJoin += _HoleJoinWhenVorhanden("aaus", gejointeTabellen);
            if (TabellenListe.Contains("bkop") || TabellenListe.Contains("lief"))
            {
                if (_FilterJoins.ContainsKey("bkop"))
                {
                    PlatzhalterJoin += _HoleJoinWhenVorhanden("bkop", gejointeTabellen);
                }
            }

            if (TabellenListe.Contains("attr") && !TabellenListe.Contains("farb"))
            {
                PlatzhalterJoin += _HoleJoinWhenVorhanden("farb", gejointeTabellen);
            }
            if (TabellenListe.Contains("attr") && !TabellenListe.Contains("matr"))
            {
                PlatzhalterJoin += _HoleJoinWhenVorhanden("matr", gejointeTabellen);
            }

            // Agru, aaus and bkop are excluded here, case-insensitively, because they were handled
            // above. Each remaining table's dependent joins are emitted just before its own join.
            foreach (var tabelle in TabellenListe.Where(x => x.ToUpper() != "AGRU" && x.ToUpper() != "AAUS" && x.ToUpper() != "BKOP"))
            {
                _FuegeAbhaengigeJoinsHinzu(tabelle, gejointeTabellen);
                PlatzhalterJoin += _HoleJoinWhenVorhanden(tabelle, gejointeTabellen);
            }

            if (TabellenListe.Contains("attr") && !TabellenListe.Contains("ages"))
            {
                PlatzhalterJoin += _HoleJoinWhenVorhanden("ages", gejointeTabellen);
            }
        }

        private void _FuegeAbhaengigeJoinsHinzu(string tabelle, List<string> gejointeTabellen)
        {
            if (!_AbhaengigeJoins.ContainsKey(tabelle)) return;

            foreach (var abhaengigeTabelle in _AbhaengigeJoins[tabelle])
            {
                PlatzhalterJoin += _HoleJoinWhenVorhanden(abhaengigeTabelle, gejointeTabellen);
            }
        }

        /// <summary>
        /// Builds the ORDER BY from column positions rather than names. For example, visible
        /// sortable columns at indexes 0 and 2, the second with data type datetime, give "1,3
        /// desc". The memo column is sorted by an NVARCHAR(4000) conversion of agru_memo instead of
        /// by its position.
        /// </summary>
        private void _ErstellePlatzhalterOrderBy()
        {
            PlatzhalterOrderBy = string.Empty;
            var maxAnzahlOrderByBedingungen = 0; // bis zu 3 Spalten

            for (var i = 0; i < _FilterErgebnisse.Count; i++)
            {
                var spalte = _FilterErgebnisse[i];

                if (_KannNachSpalteSortiertWerden(spalte))
                {
                    // The counter is raised before the check, so the fourth sortable column ends
                    // the loop and at most three columns are used. Hidden columns are not counted.
                    maxAnzahlOrderByBedingungen++;
                    if (maxAnzahlOrderByBedingungen > 3) break;  //Es sollen bis zu 3 Spalten bei der Standardsortierung als Sortierkriterium herangezogen werden.

                    if (_KannNachBemerkungSortiert(spalte))
                    {
                        PlatzhalterOrderBy += "CONVERT(NVARCHAR(4000), agru_memo),";
                    }
                    else
                    {
                        PlatzhalterOrderBy = _ErzeugePlatzhalterOrderBy(spalte, i);
                    }
                }
            }

            // Removes the trailing comma that each entry adds.
            if (PlatzhalterOrderBy.EndsWith(","))
            {
                PlatzhalterOrderBy = PlatzhalterOrderBy.Substring(0, PlatzhalterOrderBy.Length - 1);
            }
        }

        private string _ErzeugePlatzhalterOrderBy(Ferg spalte, int index)
        {
            var absteigend = string.Empty;
            var spaltenDefinition = _ErmittleSpaltenDefinition(spalte);

            if (_IstDerDatenTypDateTimeFuer(spaltenDefinition))
            {
                absteigend = " desc";
            }

            // Index + 1 turns the zero-based position in the result columns, hidden ones included,
            // into the one-based column ordinal.
            return PlatzhalterOrderBy + (index + 1) + absteigend + ",";
        }

        private ListenDefinition _ErmittleSpaltenDefinition(Ferg spalte)
        {
            var referenz = spalte.ferg_listenreferenz;

            if (_EnthaeltDieListe(referenz))
            {
                 return _ListenDefinitionen[referenz];
            }
                
            return null;
        }

        private bool _EnthaeltDieListe(short referenz)
        {
            return _ListenDefinitionen.ContainsKey(referenz);
        }

        private static bool _IstDerDatenTypDateTimeFuer(ListenDefinition spaltenDefinition)
        {
            // The comparison ignores case, and a missing definition sorts ascending.
            return spaltenDefinition != null && spaltenDefinition.DatenTyp.ToLower() == "datetime";
        }

        private bool _KannNachSpalteSortiertWerden(Ferg spalte)
        {
            // When no definition has this field name, FirstOrDefault yields Key 0, so a column
            // with reference 0 is the one excluded.
            var referenzNichtAnzuzeigendeSpalte = _ListenDefinitionen.FirstOrDefault(x => x.Value.Feldname.ToLower() == "aaus_bild_name").Key;
            return spalte.ferg_listenreferenz != referenzNichtAnzuzeigendeSpalte && spalte.ferg_sichtbar;
        }

        private bool _KannNachBemerkungSortiert(Ferg spalte)
        {
            // Same lookup by binding name; with no match, Key 0 is compared.
            var referenzAgruMemo = _ListenDefinitionen.FirstOrDefault(x => x.Value.BindingName.ToLower() == "agru_memo").Key;
            return spalte.ferg_listenreferenz == referenzAgruMemo && spalte.ferg_sichtbar;
        }

    }
}

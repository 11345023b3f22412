/*
 * Searches articles of the Mandant given in ServerParameter in table agru, joined with variant,
 * supplier, attribute and season rows, and turns each result row into an ArtikelSuche. Every
 * search mode (article number, order number, model, ident, memo, VEDES number, each optionally
 * limited to one supplier) combines the shared SELECT with its own WHERE fragment into a format
 * string. Just before execution that string is filled with the hit limit and, for order-number
 * searches, an optional extra OR clause. HoleSuchergebnisFuerVedes instead passes a tree of filter
 * criteria to the base class and sorts the rows in memory. Save and delete hooks throw
 * NotSupportedException.
 */
using ElvoNex.Datenzugriff.Helper;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen.Vedes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Read-only mapper: only querying and row mapping are implemented. One
    /// ArtikelEingabeBearbeiter is kept for the mapper's lifetime and reused by every
    /// HoleSuchergebnis call.
    /// </summary>
    public class ArtikelSucheMapper : DatenMapper<ArtikelSuche>, IArtikelSucheMapper
    {
        #region Ctor

        public ArtikelSucheMapper()
            : this(new ArtikelEingabeBearbeiter()) { }

        /// <summary>
        /// Lets callers supply their own IArtikelEingabeBearbeiter; the parameterless constructor
        /// creates an ArtikelEingabeBearbeiter instead.
        /// </summary>
        public ArtikelSucheMapper(IArtikelEingabeBearbeiter artikelEingabeBearbeiter)
        {
            _ArtikelEingabeBearbeiter = artikelEingabeBearbeiter;
        }

        #endregion // Ctor

        #region Sql-Statements

        /// <summary>
        /// Shared SELECT for all modes. The &lt;&lt;PlatzhalterSelectTop&gt;&gt; marker becomes
        /// either "TOP {0}" (filled later by string.Format) or, on the VEDES path, a literal TOP n
        /// or nothing. The LEFT JOINs keep articles that lack variant, supplier, attribute or
        /// season rows, so those columns can come back NULL. Because the text later passes through
        /// string.Format, it must not contain literal braces.
        /// </summary>
        private const string _SqlSelectSuche =
@"
SELECT <<PlatzhalterSelectTop>> agru_mandant, agru_key_agru, aaus_key_aaus, agru_anr, attr_lief_artnr, attr_vedes_lieferantenanr, agru_matchcode,
 agru_gg, agru_libez, aaus_lianr, agru_key_lief, aaus_bild_name, lief_lief, lief_kurz, aaus_eigenschaft1, attr_farb_bez, attr_matr_bez, sais_saison, aaus_ordernr, aaus_weite,
 agru_memo
 FROM dbo.agru
 LEFT JOIN dbo.aaus ON aaus_mandant = agru_mandant AND agru_key_agru = aaus_key_agru
 LEFT JOIN dbo.lief ON lief_mandant = agru_mandant AND lief_key_lief = agru_key_lief
 LEFT JOIN dbo.attr ON attr_mandant = agru_mandant AND attr_key_agru = agru_key_agru AND attr_key_aaus = aaus_key_aaus
 LEFT JOIN dbo.sais ON sais_mandant = agru_mandant AND sais_key_saison = agru_key_saison
 WHERE agru_mandant = @Mandant";

        /// <summary>
        /// Appended after every mode condition. The InklGeloeschteArtikel filter passes this same
        /// constant to Remove, so the text in the statement and the constant have to stay
        /// identical.
        /// </summary>
        private const string _SqlSelectSucheNichtGeloeschte = @"
 AND agru_deldat IS NULL";
        /// <summary>
        /// Only the statements built by GetSqlSelectSuche get this ORDER BY. The VEDES statement
        /// omits it and sorts afterwards in C#.
        /// </summary>
        private const string _SqlOrderBy = @"
 ORDER BY agru_anr";

        private const string _SqlBedingungViaArtikelnummer =
@"
 AND agru_anr LIKE @SuchText";

        private const string _SqlBedingungViaArtikelnummerUndLieferant =
@"
 AND agru_key_lief = @Lieferant AND agru_anr LIKE @SuchText";

        /// <summary>
        /// {1} receives either _SqlBedingungViaBestellnummerFuerIposVedes or an empty string. It
        /// sits inside the parentheses so the extra OR stays grouped with the other alternatives
        /// instead of loosening the Mandant and deletion conditions.
        /// </summary>
        private const string _SqlBedingungViaBestellnummer =
@"
 AND (aaus_lianr_bereinigt LIKE @SuchText OR attr_herst_artnr LIKE @SuchText OR aaus_OrderNr_bereinigt LIKE @SuchText {1})";

        private const string _SqlBedingungViaBestellnummerFuerIposVedes = "OR attr_vedes_lieferantenanr LIKE @SuchText";

        /// <summary>
        /// Unlike the variant without supplier, this condition does not search attr_herst_artnr.
        /// </summary>
        private const string _SqlBedingungViaBestellnummerUndLieferant =
@"
 AND agru_key_lief = @Lieferant AND (aaus_lianr_bereinigt LIKE @SuchText OR aaus_OrderNr_bereinigt LIKE @SuchText {1})";

        private const string _SqlBedingungViaModell =
@"
 AND agru_libez LIKE @SuchText";

        private const string _SqlBedingungViaModellUndLieferant =
@"
 AND agru_key_lief = @Lieferant AND agru_libez LIKE @SuchText";

        /// <summary>
        /// Ident is compared with = rather than LIKE, so a % in the search text is matched
        /// literally.
        /// </summary>
        private const string _SqlBedingungViaIdent =
@"
 AND agru_matchcode = @SuchText";

        private const string _SqlBedingungViaIdentUndLieferant =
@"
 AND agru_key_lief = @Lieferant AND agru_matchcode = @SuchText";

        private const string _SqlBedingungViaBemerkung =
@"
 AND agru_memo LIKE @SuchText";

        private const string _SqlBedingungViaBemerkungUndLieferant =
@"
 AND agru_key_lief = @Lieferant AND agru_memo LIKE @SuchText";

        private const string _SqlBedingungViaVedesAnr =
@"
 AND attr_vedes_lieferantenanr LIKE @SuchText";

        private const string _SqlBedingungViaVedesAnrUndLieferant =
@"
 AND agru_key_lief = @Lieferant AND attr_vedes_lieferantenanr LIKE @SuchText";

        #endregion // Sql-Statements

        #region Felder

        /// <summary>
        /// Stateful helper: ZerlegeArtikelEingabe stores its result, which is then read back
        /// through Artikelnummer.
        /// </summary>
        private readonly IArtikelEingabeBearbeiter _ArtikelEingabeBearbeiter;

        #endregion // Felder

        #region Eigenschaften

        /// <summary>
        /// Format templates filled by _DefiniereGenerierteSqlStatements. Each holds {0} for the TOP
        /// count, and the two order-number templates also hold {1} for the optional VEDES clause.
        /// </summary>
        protected string _SqlSelectSuchergebnisViaArtikelnummerUndLieferant;
        protected string _SqlSelectSuchergebnisViaBestellnummer;
        protected string _SqlSelectSuchergebnisViaBestellnummerUndLieferant;
        protected string _SqlSelectSuchergebnisViaModell;
        protected string _SqlSelectSuchergebnisViaModellUndLieferant;
        protected string _SqlSelectSuchergebnisViaIdent;
        protected string _SqlSelectSuchergebnisViaIdentUndLieferant;
        protected string _SqlSelectSuchergebnisViaBemerkung;
        protected string _SqlSelectSuchergebnisViaBemerkungUndLieferant;
        protected string _SqlSelectSuchergebnisViaVedesAnr;
        protected string _SqlSelectSuchergebnisViaVedesAnrUndLieferant;

        #endregion // Eigenschaften

        #region von Basisklasse geerbt

        /// <summary>
        /// Builds every mode template once from the shared SELECT plus its condition. The inherited
        /// _SqlSelectSuchergebnis gets the article-number variant, which HoleSuchergebnis also
        /// rebuilds on each call.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectSuchergebnis = GetSqlSelectSuche(_SqlBedingungViaArtikelnummer);
            _SqlSelectSuchergebnisViaArtikelnummerUndLieferant = GetSqlSelectSuche(_SqlBedingungViaArtikelnummerUndLieferant);
            _SqlSelectSuchergebnisViaBestellnummer = GetSqlSelectSuche(_SqlBedingungViaBestellnummer);
            _SqlSelectSuchergebnisViaBestellnummerUndLieferant = GetSqlSelectSuche(_SqlBedingungViaBestellnummerUndLieferant);
            _SqlSelectSuchergebnisViaModell = GetSqlSelectSuche(_SqlBedingungViaModell);
            _SqlSelectSuchergebnisViaModellUndLieferant = GetSqlSelectSuche(_SqlBedingungViaModellUndLieferant);
            _SqlSelectSuchergebnisViaIdent = GetSqlSelectSuche(_SqlBedingungViaIdent);
            _SqlSelectSuchergebnisViaIdentUndLieferant = GetSqlSelectSuche(_SqlBedingungViaIdentUndLieferant);
            _SqlSelectSuchergebnisViaBemerkung = GetSqlSelectSuche(_SqlBedingungViaBemerkung);
            _SqlSelectSuchergebnisViaBemerkungUndLieferant = GetSqlSelectSuche(_SqlBedingungViaBemerkungUndLieferant);
            _SqlSelectSuchergebnisViaVedesAnr = GetSqlSelectSuche(_SqlBedingungViaVedesAnr);
            _SqlSelectSuchergebnisViaVedesAnrUndLieferant = GetSqlSelectSuche(_SqlBedingungViaVedesAnrUndLieferant);
        }

        private string GetSqlSelectSuche(string bedingung)
        {
            var platzhalterSelectTop = _SqlSelectSuche.Replace("<<PlatzhalterSelectTop>>", "TOP {0}");

            return
                 new System.Text.StringBuilder()
                .Append(platzhalterSelectTop)
                .Append(bedingung)
                .Append(_SqlSelectSucheNichtGeloeschte)
                .Append(_SqlOrderBy)
                .ToString();
        }

        /// <summary>
        /// Reads every value by its column name from the SELECT list. A column renamed or dropped
        /// in _SqlSelectSuche has to be changed here too. The generic argument is the type the
        /// value is read as, for example byte for agru_mandant and sais_saison, Decimal for
        /// lief_lief and Int32 for agru_matchcode.
        /// </summary>
        public override ArtikelSuche ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var neueZeile = new ArtikelSuche
            {
                agru_mandant = _ErmittleWert<byte>(datensatz, "agru_mandant"),
                agru_key_agru = _ErmittleWert<Int32>(datensatz, "agru_key_agru"),
                attr_lief_artnr = _ErmittleWert<string>(datensatz, "attr_lief_artnr"),
                attr_vedes_lieferantenanr = _ErmittleWert<string>(datensatz, "attr_vedes_lieferantenanr"),
                aaus_key_aaus = _ErmittleWert<byte>(datensatz, "aaus_key_aaus"),
                agru_anr = _ErmittleWert<string>(datensatz, "agru_anr"),
                agru_gg = _ErmittleWert<string>(datensatz, "agru_gg"),
                agru_libez = _ErmittleWert<string>(datensatz, "agru_libez"),
                aaus_lianr = _ErmittleWert<string>(datensatz, "aaus_lianr"),
                agru_key_lief = _ErmittleWert<Int32>(datensatz, "agru_key_lief"),
                lief_lief = _ErmittleWert<Decimal>(datensatz, "lief_lief"),
                lief_kurz = _ErmittleWert<string>(datensatz, "lief_kurz"),
                aaus_bild_name = _ErmittleWert<string>(datensatz, "aaus_bild_name"),
                aaus_eigenschaft1 = _ErmittleWert<string>(datensatz, "aaus_eigenschaft1"),
                attr_matr_bez = _ErmittleWert<string>(datensatz, "attr_matr_bez"),
                attr_farb_bez = _ErmittleWert<string>(datensatz, "attr_farb_bez"),
                agru_matchcode = _ErmittleWert<Int32>(datensatz, "agru_matchcode"),
                sais_saison = _ErmittleWert<byte>(datensatz, "sais_saison"),
                aaus_ordernr = _ErmittleWert<string>(datensatz, "aaus_ordernr"),
                aaus_weite = _ErmittleWert<string>(datensatz, "aaus_weite"),
                agru_memo = _ErmittleWert<string>(datensatz, "agru_memo")
            };

            return neueZeile;
        }

        public override ObservableCollection<ArtikelSuche> HoleSuchergebnis(ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer, string filter = "")
        {
            _PruefeServerParameter(serverParameter);
            // Rebuilt on every call because _AendereStatement changes this shared field in place.
            // Without the reset, one search with InklGeloeschteArtikel would make every later
            // search on this instance include deleted articles as well.
            _SqlSelectSuchergebnis = GetSqlSelectSuche(_SqlBedingungViaArtikelnummer);

            // The raw input is split by the ArtikelEingabeBearbeiter, and only its Artikelnummer
            // part is searched; the original text is not used after this point.
            suchText = _ErmittleArtikelnummerAus(suchText);

            var sqlParameter = _ErzeugeParameterFuerMandantUndSuchtext(serverParameter, suchText.ErsetzeSuchplatzhalter());

            // An empty filter, the default, leaves the statement with the not-deleted clause.
            if (!string.IsNullOrEmpty(filter))
            {
                _AendereStatement(filter);
            }
            
            // {0} becomes maximaleAnzahlTreffer, so a limit of 20 produces SELECT TOP 20.
            return _FuehreSqlStatementAus(serverParameter, sqlParameter, string.Format(_SqlSelectSuchergebnis, maximaleAnzahlTreffer));
        }

        /// <summary>
        /// Only the exact value InklGeloeschteArtikel is recognised. Any other non-empty filter
        /// leaves the statement unchanged.
        /// </summary>
        private void _AendereStatement(string filter)
        {
            if (filter == "InklGeloeschteArtikel")
            {
                _SqlSelectSuchergebnis = _SqlSelectSuchergebnis.Remove(_SqlSelectSucheNichtGeloeschte);
            }
        }

        #endregion // von Basisklasse geerbt

        #region Suchmethoden

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaArtikelnummerUndLieferant(ServerParameter serverParameter, string suchText, string keyLief, int maximaleAnzahlTreffer)
        {
            _PruefeServerParameter(serverParameter);

            var sqlParameter = _ErzeugeParameterFuerMandantSuchtextUndLieferant(serverParameter, suchText.ErsetzeSuchplatzhalter(), keyLief);
            return _FuehreSqlStatementAus(serverParameter, sqlParameter, string.Format(_SqlSelectSuchergebnisViaArtikelnummerUndLieferant, maximaleAnzahlTreffer));
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBestellnummer(ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer)
        {
            _PruefeServerParameter(serverParameter);

            // Order numbers go through AlsSuchString before ErsetzeSuchplatzhalter, unlike the
            // other modes. The value is matched against the aaus_lianr_bereinigt and
            // aaus_OrderNr_bereinigt columns.
            var sqlParameter = _ErzeugeParameterFuerMandantUndSuchtext(serverParameter, _UeberarbeiteFilterwertFuerInSuche(suchText));

            // Selects the {1} text. With IposVedes set, the condition gains OR
            // attr_vedes_lieferantenanr LIKE @SuchText. Otherwise {1} becomes empty and the
            // parenthesis closes right after the last alternative.
            var ipsVedes = serverParameter.IposVedes ? _SqlBedingungViaBestellnummerFuerIposVedes : "";

            return _FuehreSqlStatementAus(serverParameter, sqlParameter, string.Format(_SqlSelectSuchergebnisViaBestellnummer, maximaleAnzahlTreffer, ipsVedes));
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBestellnummerUndLieferant(ServerParameter serverParameter, string suchText, string keyLief, int maximaleAnzahlTreffer)
        {
            _PruefeServerParameter(serverParameter);

            var sqlParameter = _ErzeugeParameterFuerMandantSuchtextUndLieferant(serverParameter, _UeberarbeiteFilterwertFuerInSuche(suchText), keyLief);
            var ipsVedes = serverParameter.IposVedes ? _SqlBedingungViaBestellnummerFuerIposVedes : "";


            // The same @SuchText value feeds every alternative inside the parentheses, including
            // the optional VEDES column.
            return _FuehreSqlStatementAus(serverParameter, sqlParameter, string.Format(_SqlSelectSuchergebnisViaBestellnummerUndLieferant, maximaleAnzahlTreffer, ipsVedes));
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaModell(ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer)
        {
            _PruefeServerParameter(serverParameter);

            var sqlParameter = _ErzeugeParameterFuerMandantUndSuchtext(serverParameter, suchText.ErsetzeSuchplatzhalter());
            return _FuehreSqlStatementAus(serverParameter, sqlParameter, string.Format(_SqlSelectSuchergebnisViaModell, maximaleAnzahlTreffer));
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaModellUndLieferant(ServerParameter serverParameter, string suchText, string keyLief, int maximaleAnzahlTreffer)
        {
            _PruefeServerParameter(serverParameter);

            var sqlParameter = _ErzeugeParameterFuerMandantSuchtextUndLieferant(serverParameter, suchText.ErsetzeSuchplatzhalter(), keyLief);
            return _FuehreSqlStatementAus(serverParameter, sqlParameter, string.Format(_SqlSelectSuchergebnisViaModellUndLieferant, maximaleAnzahlTreffer));
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaIdent(ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer)
        {
            _PruefeServerParameter(serverParameter);

            // The ident value is passed through unchanged, without ErsetzeSuchplatzhalter, to
            // match the exact comparison in its condition.
            var sqlParameter = _ErzeugeParameterFuerMandantUndSuchtext(serverParameter, suchText, "");
            return _FuehreSqlStatementAus(serverParameter, sqlParameter, string.Format(_SqlSelectSuchergebnisViaIdent, maximaleAnzahlTreffer));
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaIdentUndLieferant(ServerParameter serverParameter, string suchText, string keyLief, int maximaleAnzahlTreffer)
        {
            _PruefeServerParameter(serverParameter);

            var sqlParameter = _ErzeugeParameterFuerMandantSuchtextUndLieferant(serverParameter, suchText, keyLief, "");
            return _FuehreSqlStatementAus(serverParameter, sqlParameter, string.Format(_SqlSelectSuchergebnisViaIdentUndLieferant, maximaleAnzahlTreffer));
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBemerkung(ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer)
        {
            _PruefeServerParameter(serverParameter);

            var sqlParameter = _ErzeugeParameterFuerMandantUndSuchtext(serverParameter, suchText.ErsetzeSuchplatzhalter(), "%");
            return _FuehreSqlStatementAus(serverParameter, sqlParameter, string.Format(_SqlSelectSuchergebnisViaBemerkung, maximaleAnzahlTreffer));
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBemerkungUndLieferant(ServerParameter serverParameter, string suchText, string keyLief, int maximaleAnzahlTreffer)
        {
            _PruefeServerParameter(serverParameter);

            var sqlParameter = _ErzeugeParameterFuerMandantSuchtextUndLieferant(serverParameter, suchText.ErsetzeSuchplatzhalter(), keyLief);
            return _FuehreSqlStatementAus(serverParameter, sqlParameter, string.Format(_SqlSelectSuchergebnisViaBemerkungUndLieferant, maximaleAnzahlTreffer));
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaVedesAnr(ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer)
        {
            _PruefeServerParameter(serverParameter);

            // Searches attr_vedes_lieferantenanr alone with LIKE and the same preparation as the
            // model and memo searches. The order-number search touches this column only when
            // IposVedes is set.
            var sqlParameter = _ErzeugeParameterFuerMandantUndSuchtext(serverParameter, suchText.ErsetzeSuchplatzhalter(), "%");
            return _FuehreSqlStatementAus(serverParameter, sqlParameter, string.Format(_SqlSelectSuchergebnisViaVedesAnr, maximaleAnzahlTreffer));
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaVedesAnrUndLieferant(ServerParameter serverParameter, string suchText, string keyLief, int maximaleAnzahlTreffer)
        {
            _PruefeServerParameter(serverParameter);

            var sqlParameter = _ErzeugeParameterFuerMandantSuchtextUndLieferant(serverParameter, suchText.ErsetzeSuchplatzhalter(), keyLief);
            return _FuehreSqlStatementAus(serverParameter, sqlParameter, string.Format(_SqlSelectSuchergebnisViaVedesAnrUndLieferant, maximaleAnzahlTreffer));
        }

        #endregion // Suchmethoden

        #region von Schnittstelle implementiert

        /// <summary>
        /// Looks up articles by any of three identifiers: article number, VEDES number, or
        /// manufacturer number together with supplier key. The result is capped by
        /// maximaleAnzahlTreffer only when one is given.
        /// </summary>
        public ObservableCollection<ArtikelSuche> HoleSuchergebnisFuerVedes(
            ServerParameter serverParameter, string anr, string vedesAnr, string herstellerAnr, int keyLief, int? maximaleAnzahlTreffer)
        {
            _PruefeServerParameter(serverParameter);

            var filterkriterien = _ErstelleFilterFuerVedes(anr, vedesAnr, herstellerAnr, keyLief);

            // When no non-blank value was supplied, there is nothing to filter by, so no query
            // runs and an empty collection is returned.
            if (filterkriterien.Any() == false)
            {
                return new ObservableCollection<ArtikelSuche>();
            }

            // This statement has no mode condition and no ORDER BY. The criteria go to
            // _HoleAlleFuerFilter, and the rows are sorted afterwards.
            var statement = _ErstelleStatementFuerVedes(maximaleAnzahlTreffer);
            var liste = _HoleAlleFuerFilter(serverParameter, filterkriterien, statement);
            // A null result from the base class is turned into an empty collection, so callers
            // always receive a collection.
            if (liste != null)
            {
                return _SortiereListeNachArtikelnummer(liste);
            }

            return new ObservableCollection<ArtikelSuche>();
        }

        private ObservableCollection<ArtikelSuche> _SortiereListeNachArtikelnummer(IEnumerable<ArtikelSuche> liste)
        {
            return new ObservableCollection<ArtikelSuche>(liste.OrderBy(x => x.agru_anr));
        }

        /// <summary>
        /// When maximaleAnzahlTreffer is null, the TOP clause is left out entirely. Otherwise the
        /// number is written in directly, as in TOP 10. Unlike the GetSqlSelectSuche results, this
        /// string is therefore not a format template.
        /// </summary>
        private string _ErstelleStatementFuerVedes(int? maximaleAnzahlTreffer)
        {
            var platzhalterSelectTop = _SqlSelectSuche.Replace("<<PlatzhalterSelectTop>>", !maximaleAnzahlTreffer.HasValue ? 
                                                                                                        string.Empty : 
                                                                                                        string.Format("TOP {0}", maximaleAnzahlTreffer));

            return new System.Text.StringBuilder()
                    .Append(platzhalterSelectTop)
                    .Append(_SqlSelectSucheNichtGeloeschte)
                    .ToString();
        }

        /// <summary>
        /// Builds a one-level tree in which each supplied identifier adds an Oder branch.
        /// Whitespace-only values are treated as missing, and the branches are wrapped in one outer
        /// criterion.
        /// </summary>
        private List<Filterkriterium> _ErstelleFilterFuerVedes(string anr, string vedesAnr, string herstellerAnr, int keyLief)
        {
            var filterkriterien = new List<Filterkriterium>();

            if (string.IsNullOrWhiteSpace(anr) == false)
            {
                filterkriterien.Add(
                    Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder,
                                                        Operator.Gleich,
                                                        nameof(ArtikelSuche.agru_anr),
                                                        anr));
            }

            if (string.IsNullOrWhiteSpace(vedesAnr) == false)
            {
                filterkriterien.Add(
                    Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder,
                                                        Operator.Gleich,
                                                        nameof(ArtikelSuche.attr_vedes_lieferantenanr),
                                                        vedesAnr));
            }

            // keyLief is used only here, paired with herstellerAnr through Und. A blank
            // herstellerAnr therefore drops the supplier restriction as well.
            if (string.IsNullOrWhiteSpace(herstellerAnr) == false)
            {
                var unterkriterien = new List<Filterkriterium>
                {
                    Filterkriterium.FilterkriteriumFuer(Filtertyp.Und,
                                                        Operator.Gleich,
                                                        nameof(ArtikelSuche.aaus_lianr),
                                                        herstellerAnr),
                    Filterkriterium.FilterkriteriumFuer(Filtertyp.Und,
                                                        Operator.Gleich,
                                                        nameof(ArtikelSuche.agru_key_lief),
                                                        keyLief)
                };

                // Example: anr "123", herstellerAnr "X" and keyLief 7 give the branches agru_anr =
                // 123 Oder (aaus_lianr = X Und agru_key_lief = 7).
                filterkriterien.Add(new Filterkriterium { Filtertyp = Filtertyp.Oder, FilterListe = unterkriterien });
            }

            if (filterkriterien.Any())
            {
                // All branches go into the FilterListe of a single outer Filterkriterium, which is
                // returned as the only list element.
                return new List<Filterkriterium> { new Filterkriterium { FilterListe = filterkriterien } };
            }

            return new List<Filterkriterium>();
        }
        
        #endregion // von Schnittstelle implementiert

        /// <summary>
        /// The property has to be read after ZerlegeArtikelEingabe, because it reflects the last
        /// input processed by the shared helper.
        /// </summary>
        private string _ErmittleArtikelnummerAus(string suchText)
        {
            _ArtikelEingabeBearbeiter.ZerlegeArtikelEingabe(suchText);
            return _ArtikelEingabeBearbeiter.Artikelnummer;
        }

        private IDataParameter[] _ErzeugeParameterFuerMandantUndSuchtext(ServerParameter serverParameter, string suchText, string wildcard = "%")
        {
            var sqlParameter = new IDataParameter[]
                {
                     Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                     Abfragen.ErzeugeParameter("@SuchText", suchText)
                };
            return sqlParameter;
        }

        private IDataParameter[] _ErzeugeParameterFuerMandantSuchtextUndLieferant(ServerParameter serverParameter, string suchText, string keyLief, string wildcard = "%")
        {
            var sqlParameter = new IDataParameter[]
                {
                     Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                     Abfragen.ErzeugeParameter("@SuchText", suchText),
                     Abfragen.ErzeugeParameter("@Lieferant", keyLief)
                };
            return sqlParameter;
        }

        /// <summary>
        /// First AlsSuchString, then ErsetzeSuchplatzhalter, both applied to the raw input in that
        /// order.
        /// </summary>
        private string _UeberarbeiteFilterwertFuerInSuche(string wert)
        {
            var suchText = wert.AlsSuchString();
            var suchwertInSuche = suchText.ErsetzeSuchplatzhalter();
            return suchwertInSuche;
        }

        /// <summary>
        /// This mapper only reads. Key checks, deletion and saving all throw NotSupportedException,
        /// so it must not be used for writing.
        /// </summary>
        protected override void _PruefeSchluesselFelder(ArtikelSuche element)
        {
            throw new NotSupportedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(ArtikelSuche element)
        {
            throw new NotSupportedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(ArtikelSuche element)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Searches articles with supplier, width and attribute data in four ways: by article number, by
 * order number (optionally limited to one supplier), by a comma-separated list of article keys, or
 * by a single filter criterion. The fixed searches start from a SELECT head with a {0} row limit,
 * add a condition and the common deleted filter with ORDER BY, and have each row mapped in
 * ErzeugeDatenObjektAus. The article number search first passes the input through an
 * IArtikelEingabeBearbeiter and reads the split result back from it. The filter search instead
 * runs a series of base mapper steps that process the criterion, build parameters and adjust the
 * statement before its own reader loop runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Text;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    public class RvwArtikelSucheMapper : DatenMapper<RvwArtikelSuche>, IRvwArtikelSucheMapper
    {
        /// <summary>
        /// Its Artikelnummer property is read right after ZerlegeArtikelEingabe, so the two calls
        /// must stay together and in that order.
        /// </summary>
        private readonly IArtikelEingabeBearbeiter _ArtikelEingabeBearbeiter;

        /// <summary>
        /// Head for the article number, order number and key list searches. The {0} receives the
        /// row limit through string.Format after the condition has been appended. Its WHERE clause
        /// already holds the client condition, which the appended fragments continue with AND.
        /// </summary>
        private const string _SqlSelectSuche = @"
SELECT TOP {0} agru_mandant, agru_key_agru, agru_anr, agru_matchcode, agru_gg, agru_libez, agru_key_lief,
                   aaus_key_aaus, aaus_lianr, aaus_bild_name, aaus_eigenschaft1, aaus_war_eing_dat,
                   attr_lief_artnr, attr_farb_bez, attr_matr_bez,
                   lief_retouren_konditionen, lief_mit_vertrauenslimit, lief_key_lief, lief_lief, lief_kurz,
                   weit_weite, weit_bez
      FROM dbo.agru 
LEFT JOIN dbo.aaus ON aaus_mandant  = agru_mandant AND agru_key_agru = aaus_key_agru
LEFT JOIN dbo.lief ON lief_mandant  = agru_mandant AND lief_key_lief = agru_key_lief
LEFT JOIN dbo.attr ON attr_mandant  = agru_mandant AND attr_key_agru = agru_key_agru
LEFT JOIN dbo.weit ON weit_mandant = aaus_mandant AND weit_weite = aaus_weite
WHERE agru_mandant = @Mandant";

        /// <summary>
        /// The filter head also joins grps for size columns and ends with the
        /// &lt;&lt;PlatzhalterWhere&gt;&gt; marker. The marker stays in the text built by
        /// GetSqlSelectSuche, because that statement is built with an empty condition.
        /// </summary>
        private const string _SqlSelectSucheFilter = @"
SELECT TOP {0} agru_mandant, agru_key_agru, agru_anr, agru_matchcode, agru_gg, agru_libez, agru_key_lief,
                   aaus_key_aaus, aaus_lianr, aaus_bild_name, aaus_eigenschaft1, aaus_war_eing_dat,
                   attr_lief_artnr, attr_farb_bez, attr_matr_bez,
                   lief_retouren_konditionen, lief_mit_vertrauenslimit, lief_key_lief, lief_lief, lief_kurz,
                   weit_weite, weit_bez, grps_pos_ref, grps_groesse
      FROM dbo.agru 
LEFT JOIN dbo.aaus ON aaus_mandant  = agru_mandant AND agru_key_agru = aaus_key_agru
LEFT JOIN dbo.lief ON lief_mandant  = agru_mandant AND lief_key_lief = agru_key_lief
LEFT JOIN dbo.attr ON attr_mandant  = agru_mandant AND attr_key_agru = agru_key_agru
LEFT JOIN dbo.weit ON weit_mandant = aaus_mandant AND weit_weite = aaus_weite
LEFT JOIN dbo.grps ON grps_mandant = agru_mandant AND grps_gg = agru_gg
WHERE agru_mandant = @Mandant
<<PlatzhalterWhere>>";

        /// <summary>
        /// Appended to every statement, so each search skips deleted articles and sorts by article
        /// number.
        /// </summary>
        private const string _SqlSelectSucheBedingungen = @"
 AND agru_deldat IS NULL AND agru_deleditor IS NULL ORDER BY agru_anr";

        private const string _SqlBedingungViaArtikelnummer = @"
 AND agru_anr LIKE @SuchText";

        /// <summary>
        /// &lt;&lt;KeyAgruListe&gt;&gt; is replaced as plain text, not bound as a parameter, in
        /// HoleSuchergebnisFuerListe, after _BereinigeKeyAgruListe has reduced the input to
        /// integers.
        /// </summary>
        private const string _SqlBedingungFuerKeyAgruListe = @"     
 AND agru_key_agru IN (<<KeyAgruListe>>)";

        /// <summary>
        /// Matches the search text against the cleaned supplier article number, the manufacturer
        /// article number and the cleaned order number.
        /// </summary>
        private const string _SqlBedingungViaBestellnummer = @"
 AND (aaus_lianr_bereinigt LIKE @SuchText OR attr_herst_artnr LIKE @SuchText OR aaus_OrderNr_bereinigt LIKE @SuchText)";

        private string _SqlSelectSuchergebnisFuerKeyAgruListe;
        private string _SqlSelectSuchergebnisViaBestellnummer;
        private string _SqlSelectSuchergebnisFuerFilter;
        /// <summary>
        /// Unlike the plain order number search, this checks only the two cleaned columns, not
        /// attr_herst_artnr, and it also requires the supplier key.
        /// </summary>
        private const string _SqlBedingungViaBestellnummerUndLieferant =
            @"
 AND agru_key_lief = @Lieferant AND (aaus_lianr_bereinigt LIKE @SuchText OR aaus_OrderNr_bereinigt LIKE @SuchText)";
        private string _SqlSelectSuchergebnisViaBestellnummerUndLieferant;

        /// <summary>
        /// Creates its own ArtikelEingabeBearbeiter; the second constructor takes any other
        /// implementation of the interface.
        /// </summary>
        public RvwArtikelSucheMapper()
            : this(new ArtikelEingabeBearbeiter())
        {
        }

        public RvwArtikelSucheMapper(IArtikelEingabeBearbeiter artikelEingabeBearbeiter)  
        {
            _ArtikelEingabeBearbeiter = artikelEingabeBearbeiter;
        }

        /// <summary>
        /// All five statements get the same tail. _SqlSelectSuchergebnis is a field of the base
        /// mapper and serves the article number search.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectSuchergebnis = GetSqlSelectSuche(_SqlSelectSuche, _SqlBedingungViaArtikelnummer);
            _SqlSelectSuchergebnisFuerKeyAgruListe = GetSqlSelectSuche(_SqlSelectSuche, _SqlBedingungFuerKeyAgruListe);
            _SqlSelectSuchergebnisViaBestellnummer = GetSqlSelectSuche(_SqlSelectSuche, _SqlBedingungViaBestellnummer);
            _SqlSelectSuchergebnisViaBestellnummerUndLieferant = GetSqlSelectSuche(_SqlSelectSuche, _SqlBedingungViaBestellnummerUndLieferant);
            _SqlSelectSuchergebnisFuerFilter = GetSqlSelectSuche(_SqlSelectSucheFilter, "");
        }

        private string GetSqlSelectSuche(string sqlSelectSuche,  string bedingung)
        {
            return new StringBuilder()
                .Append(sqlSelectSuche)
                .Append(bedingung)
                .Append(_SqlSelectSucheBedingungen)
                .ToString();
        }

        public override RvwArtikelSuche ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new RvwArtikelSuche
            {
                agru_mandant = _ErmittleWert<byte>(datensatz, "agru_mandant"),
                agru_key_agru = _ErmittleWert<int>(datensatz, "agru_key_agru"),
                attr_lief_artnr = _ErmittleWert<string>(datensatz, "attr_lief_artnr"),
                aaus_key_aaus = _ErmittleWert<byte>(datensatz, "aaus_key_aaus"),
                agru_anr = _ErmittleWert<string>(datensatz, "agru_anr"),
                agru_gg = _ErmittleWert<string>(datensatz, "agru_gg"),
                agru_libez = _ErmittleWert<string>(datensatz, "agru_libez"),
                aaus_lianr = _ErmittleWert<string>(datensatz, "aaus_lianr"),
                agru_key_lief = _ErmittleWert<int>(datensatz, "agru_key_lief"),
                lief_lief = _ErmittleWert<decimal>(datensatz, "lief_lief"),
                lief_kurz = _ErmittleWert<string>(datensatz, "lief_kurz"),
                aaus_bild_name = _ErmittleWert<string>(datensatz, "aaus_bild_name"),
                aaus_eigenschaft1 = _ErmittleWert<string>(datensatz, "aaus_eigenschaft1"),
                aaus_war_eing_dat = _ErmittleWert<DateTime?>(datensatz, "aaus_war_eing_dat"),
                attr_matr_bez = _ErmittleWert<string>(datensatz, "attr_matr_bez"),
                attr_farb_bez = _ErmittleWert<string>(datensatz, "attr_farb_bez"),
                agru_matchcode = _ErmittleWert<int>(datensatz, "agru_matchcode"),
                weit_weite = _ErmittleWert<string>(datensatz, "weit_weite"),
                weit_bez = _ErmittleWert<string>(datensatz, "weit_bez"),
                lief_key_lief = _ErmittleWert<int>(datensatz, "lief_key_lief"),
                lief_retouren_konditionen = _ErmittleWert<string>(datensatz, "lief_retouren_konditionen"),
                lief_mit_vertrauenslimit = _ErmittleWert<bool>(datensatz, "lief_mit_vertrauenslimit"),
                grps_groesse = _ErmittleWert<string>(datensatz, "grps_groesse"),
                grps_pos_ref = _ErmittleWert<byte>(datensatz, "grps_pos_ref")
            };
        }

        /// <summary>
        /// The input is split by the input handler, and only the article number part is searched
        /// with LIKE, after ErsetzeSuchplatzhalter. A maximaleAnzahlTreffer of 100 turns TOP {0}
        /// into TOP 100.
        /// </summary>
        public ObservableCollection<RvwArtikelSuche> HoleSuchergebnisViaArtikelnummer(
            ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer)
        {
            _PruefeServerParameter(serverParameter);
            suchText = _ErmittleArtikelnummerAus(suchText);
            IDataParameter[] parameterliste = _ErzeugeParameterFuerMandantUndSuchtext(serverParameter, suchText.ErsetzeSuchplatzhalter());
            return _FuehreSqlStatementAus(serverParameter, parameterliste, string.Format(_SqlSelectSuchergebnis, maximaleAnzahlTreffer));
        }

        public ObservableCollection<RvwArtikelSuche> HoleSuchergebnisFuerFilter(ServerParameter serverParameter, Filterkriterium filter, int maximaleAnzahlTreffer)
        {
            _PruefeServerParameter(serverParameter);

            // The base steps run in this order: reset, convert the single criterion, build the
            // parameter list, then adjust the statement text. The parameters and the statement are
            // built only after _WandleFilterkriterien has processed the criterion.
            _Initialisiere();

            _WandleFilterkriterien(serverParameter, new List<Filterkriterium>{ filter });

            var parameterliste = _ErstelleParameterliste();

            // _ErgaenzeStatementUmFilter is applied first and _PasseStatementAn to its result;
            // string.Format inserts the row limit last.
            var statement = string.Format(_PasseStatementAn(_ErgaenzeStatementUmFilter(_SqlSelectSuchergebnisFuerFilter)), maximaleAnzahlTreffer);

            IList<RvwArtikelSuche> datenListe = new List<RvwArtikelSuche>();
            // Reads the rows here instead of through _FuehreSqlStatementAus. The using block
            // disposes the reader even when reading throws.
            using (IDataReader datenReader = Abfragen.ErstelleReader(serverParameter, statement, parameterliste, CommandType.Text))
            {
                _LiesDatenInListeAus(datenReader, datenListe);
                datenReader.Close();
            }
            return new ObservableCollection<RvwArtikelSuche>(datenListe);
        }

        public ObservableCollection<RvwArtikelSuche> HoleSuchergebnisFuerListe(ServerParameter serverParameter, string liste, int maximaleAnzahlTreffer)
        {
            _PruefeServerParameter(serverParameter);
            IDataParameter[] parameterliste = _ErzeugeParameterFuerMandant(serverParameter);
            // The cleaned key list goes into the statement text before string.Format adds the row
            // limit; the client is the only bound parameter.
            string statement = _SqlSelectSuchergebnisFuerKeyAgruListe.Replace("<<KeyAgruListe>>", _BereinigeKeyAgruListe(liste));
            return _FuehreSqlStatementAus(serverParameter, parameterliste, string.Format(statement, maximaleAnzahlTreffer));
        }

        /// <summary>
        /// Keeps only the entries that parse as 32-bit integers and rewrites them in invariant
        /// form, so " 12, abc,7,,-3" becomes "12,7,-3". A null input, or one without any number,
        /// gives an empty string. Duplicates are kept, and values beyond the int range are dropped.
        /// </summary>
        private static string _BereinigeKeyAgruListe(string liste)
        {
            var schluessel = new List<string>();
            foreach (string teil in (liste ?? string.Empty).Split(','))
            {
                int wert;
                if (int.TryParse(teil.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out wert))
                {
                    schluessel.Add(wert.ToString(CultureInfo.InvariantCulture));
                }
            }
            return string.Join(",", schluessel);
        }
    
        private IDataParameter[] _ErzeugeParameterFuerMandant(ServerParameter serverParameter)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)
            };
        }

        public ObservableCollection<RvwArtikelSuche> HoleSuchergebnisViaBestellnummer(ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer)
        {
            _PruefeServerParameter(serverParameter);
            // The text is prepared by _UeberarbeiteFilterwertFuerInSuche before binding, and the
            // same statement text serves all three LIKE comparisons through one @SuchText
            // parameter.
            IDataParameter[] parameterliste = _ErzeugeParameterFuerMandantUndSuchtext(serverParameter, _UeberarbeiteFilterwertFuerInSuche(suchText));
            return _FuehreSqlStatementAus(serverParameter, parameterliste, string.Format(_SqlSelectSuchergebnisViaBestellnummer, maximaleAnzahlTreffer));
        }

        /// <summary>
        /// AlsSuchString runs first, and ErsetzeSuchplatzhalter is applied to its result; both are
        /// string extension methods.
        /// </summary>
        private string _UeberarbeiteFilterwertFuerInSuche(string wert)
        {
            string inhalt = wert.AlsSuchString();
            return inhalt.ErsetzeSuchplatzhalter();
        }

        public ObservableCollection<RvwArtikelSuche> HoleSuchergebnisViaBestellnummerUndLieferant(ServerParameter serverParameter, string suchText, string keyLief, int maximaleAnzahlTreffer)
        {
            _PruefeServerParameter(serverParameter);
            // keyLief is bound as @Lieferant and compared with agru_key_lief; the row limit goes
            // into TOP {0} as in the other searches.
            IDataParameter[] parameterliste = _ErzeugeParameterFuerMandantSuchtextUndLieferant(serverParameter, _UeberarbeiteFilterwertFuerInSuche(suchText), keyLief);
            return _FuehreSqlStatementAus(serverParameter, parameterliste, string.Format(_SqlSelectSuchergebnisViaBestellnummerUndLieferant, maximaleAnzahlTreffer));
        }

        /// <summary>
        /// Binds the client, the prepared text and the supplier. The text is passed on as the
        /// caller prepared it, and this method adds no % of its own.
        /// </summary>
        private IDataParameter[] _ErzeugeParameterFuerMandantSuchtextUndLieferant(ServerParameter serverParameter, string suchText, string keyLief, string wildcard = "%")
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant), 
                Abfragen.ErzeugeParameter("@SuchText", suchText), 
                Abfragen.ErzeugeParameter("@Lieferant", keyLief), 
            };
        }

        /// <summary>
        /// Splits the input and returns only its Artikelnummer part. The input handler keeps the
        /// split as its own state, so the read must follow the split directly.
        /// </summary>
        private string _ErmittleArtikelnummerAus(string suchText)
        {
            _ArtikelEingabeBearbeiter.ZerlegeArtikelEingabe(suchText);
            return _ArtikelEingabeBearbeiter.Artikelnummer;
        }

        /// <summary>
        /// Binds the text as given, without adding a %; any wildcards come from the caller's
        /// ErsetzeSuchplatzhalter step.
        /// </summary>
        private IDataParameter[] _ErzeugeParameterFuerMandantUndSuchtext(ServerParameter serverParameter, string suchText, string wildcard = "%")
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant), 
                Abfragen.ErzeugeParameter("@SuchText", suchText), 
            };
        }
    }
}

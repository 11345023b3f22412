/*
 * Looks up articles for a scanned code in three ways: by an internal barcode that is decoded into
 * article keys, by a foreign EAN stored in the aean table, and by a piece id stored in the aind
 * table. _DefiniereGenerierteSqlStatements builds one SELECT for each way from the shared constant
 * fragments. Each public Hole method fills the parameter array for its statement, and the base
 * mapper's _FuehreSqlStatementAus runs it and turns each row into an ArtikelSuche through
 * ErzeugeDatenObjektAus. The three statement fields stay null until that override has run, so the
 * searches need it to be called first.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    public class BarcodeSucheMapper : DatenMapper<ArtikelSuche>, IBarcodeSucheMapper
    {
        /// <summary>
        /// Finished statements, one per search way, filled by _DefiniereGenerierteSqlStatements.
        /// </summary>
        private string _SqlSelectSucheIposBarcode;
        private string _SqlSelectSucheFremdEan;
        private string _SqlSelectSucheAind;

        /// <summary>
        /// Shared head of all three statements, with article, size, variant, supplier and attribute
        /// data. DISTINCT collapses identical rows that arise when the joins fan out, for example
        /// several aean rows for the same article and size. Its column names must match the names
        /// read in ErzeugeDatenObjektAus.
        /// </summary>
        private const string _SqlSelectSuche =
@"
SELECT DISTINCT agru_mandant, agru_key_agru, aaus_key_aaus, agru_anr, attr_lief_artnr, agru_matchcode,
       agru_gg, agru_libez, aaus_lianr, agru_key_lief, aaus_bild_name, lief_lief, lief_kurz, aaus_eigenschaft1, attr_farb_bez, attr_matr_bez,
       grps_pos_ref, grps_groesse, grps_druck, grps_originalgroesse
  FROM dbo.agru
       LEFT JOIN dbo.grps ON grps_mandant = agru_mandant AND  grps_gg = agru_gg 
       LEFT JOIN dbo.aaus ON aaus_mandant = agru_mandant AND agru_key_agru = aaus_key_agru
       LEFT JOIN dbo.lief ON lief_mandant = agru_mandant AND lief_key_lief = agru_key_lief
       LEFT JOIN dbo.attr ON attr_mandant = agru_mandant AND attr_key_agru = agru_key_agru";
        /// <summary>
        /// Kept apart from the head so that an extra join can be inserted between the FROM part and
        /// WHERE.
        /// </summary>
        private const string _SqlSelectWhere =@"
 WHERE agru_mandant = @Mandant";
        /// <summary>
        /// Appended last, so every search skips rows marked as deleted and returns results sorted
        /// by article number.
        /// </summary>
        private const string _SqlSelectSucheBedingungen =
@"
   AND agru_deldat IS NULL
   AND agru_deleditor IS NULL
 ORDER BY agru_anr";



        /// <summary>
        /// Joins aean per article and variant; the size match happens in _SqlBedingungEan, not in
        /// the join.
        /// </summary>
        private const string _SqlZusatzJoinAean =
@"
       LEFT JOIN dbo.aean ON aean_mandant = agru_mandant AND aean_key_agru = agru_key_agru AND aean_key_aaus = aaus_key_aaus";
        /// <summary>
        /// Because these conditions on aean columns sit in WHERE, articles without a matching aean
        /// row drop out even though the join is a LEFT JOIN. The clause aean_pos_ref = grps_pos_ref
        /// keeps only the size row that the EAN belongs to.
        /// </summary>
        private const string _SqlBedingungEan =
@"
   AND aean_ean13_bereinigt = @SuchText
   AND aean_pos_ref = grps_pos_ref";

        /// <summary>
        /// Needs no extra join, since the decoded barcode already carries the article key, the
        /// variant key and the size position.
        /// </summary>
        private const string _SqlBedingungIposBarcode =
@"
   AND agru_key_agru = @KeyAgru 
   AND aaus_key_aaus = @KeyAaus
   AND grps_pos_ref = @PosRef";

        private const string _SqlZusatzJoinAind =
@"
       LEFT JOIN dbo.aind ON aind_mandant = agru_mandant AND aind_key_agru = agru_key_agru AND aind_key_aaus = aaus_key_aaus AND aind_pos_ref = grps_pos_ref ";
        /// <summary>
        /// Exact match on the piece id; the size is already fixed by aind_pos_ref in the join.
        /// </summary>
        private const string _SqlBedingungAind =
@"
   AND aind_stueckid = @SuchText";

        /// <summary>
        /// Builds one result object per row. Each column name read here must appear in
        /// _SqlSelectSuche, and the byte and int targets must fit the database values.
        /// </summary>
        public override ArtikelSuche ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new ArtikelSuche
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
                attr_matr_bez = _ErmittleWert<string>(datensatz, "attr_matr_bez"),
                attr_farb_bez = _ErmittleWert<string>(datensatz, "attr_farb_bez"),
                agru_matchcode = _ErmittleWert<int>(datensatz, "agru_matchcode"),
                grps_groesse = _ErmittleWert<string>(datensatz, "grps_groesse"),
                grps_druck = _ErmittleWert<string>(datensatz, "grps_druck"),
                grps_originalgroesse = _ErmittleWert<string>(datensatz, "grps_originalgroesse"),
                grps_pos_ref = _ErmittleWert<byte>(datensatz, "grps_pos_ref")
            };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Composition, taking the EAN search as an example: head, then aean join, then WHERE
            // on the client, then the EAN condition, then the deleted filter with ORDER BY.
            _SqlSelectSucheFremdEan = _GetSqlSelectSuche(_SqlZusatzJoinAean, _SqlBedingungEan);
            _SqlSelectSucheIposBarcode = _GetSqlSelectSuche(string.Empty, _SqlBedingungIposBarcode);
            _SqlSelectSucheAind = _GetSqlSelectSuche(_SqlZusatzJoinAind, _SqlBedingungAind);
        }

        /// <summary>
        /// The order of the pieces matters: joins must come before WHERE, and the condition with
        /// its leading AND must follow the WHERE clause and come before ORDER BY.
        /// </summary>
        private string _GetSqlSelectSuche(string zusatzJoin, string bedingung)
        {
            return new System.Text.StringBuilder()
                .Append(_SqlSelectSuche)
                .Append(zusatzJoin)
                .Append(_SqlSelectWhere)
                .Append(bedingung)
                .Append(_SqlSelectSucheBedingungen)
                .ToString();
        }

        public IList<ArtikelSuche> HoleSuchergebnisViaIposBarcode(ServerParameter serverParameter, string suchText)
        {
            // Parses the scanned text. When IstGueltig reports false, an empty list is returned
            // and no query runs.
            IposBarcode iposBarcode = new IposBarcode(suchText);
            if (!iposBarcode.IstGueltig())
            {
                return new List<ArtikelSuche>();
            }
            IDataParameter[] parameterliste = _ErzeugeParameterFuerIposBarcode(iposBarcode);
            return _FuehreSqlStatementAus(serverParameter, parameterliste, _SqlSelectSucheIposBarcode);
        }

        private IDataParameter[] _ErzeugeParameterFuerIposBarcode(IposBarcode iposBarcode)
        {
            // The client here comes from the barcode itself, not from serverParameter, so the
            // query searches the client that the barcode names.
            return new IDataParameter[]
                {
                    Abfragen.ErzeugeParameter("@Mandant", iposBarcode.Mandant), 
                    Abfragen.ErzeugeParameter("@KeyAgru", iposBarcode.KeyAgru), 
                    Abfragen.ErzeugeParameter("@KeyAaus", iposBarcode.KeyAaus),  
                    Abfragen.ErzeugeParameter("@PosRef", iposBarcode.PosRef)
                };
        }

        public IList<ArtikelSuche> HoleSuchergebnisViaFremdEan(ServerParameter serverParameter, string suchText)
        {
            // The text goes through EntferneFuehrendeNullen before it is compared with
            // aean_ean13_bereinigt, whereas the piece id search passes it unchanged.
            IDataParameter[] parameterliste = _ErzeugeParameterFuerSuchtext(serverParameter, suchText.EntferneFuehrendeNullen());
            return _FuehreSqlStatementAus(serverParameter, parameterliste, _SqlSelectSucheFremdEan);
        }

        public IList<ArtikelSuche> HoleSuchergebnisViaAind(ServerParameter serverParameter, string suchText)
        {
            IDataParameter[] parameterliste = _ErzeugeParameterFuerSuchtext(serverParameter, suchText);
            return _FuehreSqlStatementAus(serverParameter, parameterliste, _SqlSelectSucheAind);
        }

        /// <summary>
        /// Shared by the EAN search and the piece id search. The client comes from serverParameter,
        /// and the text is bound as a parameter rather than written into the statement.
        /// </summary>
        private IDataParameter[] _ErzeugeParameterFuerSuchtext(ServerParameter serverParameter, string suchText)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant), 
                Abfragen.ErzeugeParameter("@SuchText", suchText)
            };
        }
    }
}

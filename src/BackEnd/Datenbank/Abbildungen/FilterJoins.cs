/*
 * Holds SQL join fragments keyed by table prefix, in two dictionaries: one for queries built on
 * agru rows and one for queries built on bkor rows. Each constructor fills its dictionary from the
 * constants, so a caller that needs a table's columns looks up its prefix and appends the returned
 * text to its query. The base table of each set maps to an empty string because it needs no join
 * of its own. Several fragments refer to columns of other joined tables. The caller must also
 * include those tables' fragments, placed earlier in the FROM clause, for the SQL to be valid.
 */
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Join fragments for queries whose rows come from agru. Every fragment here carries the SQL
    /// Server NOLOCK hint, so reads take no shared locks and can see uncommitted rows.
    /// </summary>
    public class FilterJoinsAgru : Dictionary<string, string>
    {
        #region Felder
        /// <summary>
        /// This is an inner join, so agru rows without any aaus row drop out. Each agru row appears
        /// once per matching aaus row. Many fragments below use aaus_ columns and need this one in
        /// the query.
        /// </summary>
        private const string _AausJoin = @"
JOIN dbo.aaus WITH (NOLOCK)
    ON aaus_mandant  = agru_mandant
   AND aaus_key_agru = agru_key_agru
";

        private const string _WgruJoin = @"
LEFT JOIN dbo.wgru WITH (NOLOCK)
    ON wgru_mandant  = agru_mandant
   AND wgru_warengrp = agru_warengrp
";

        /// <summary>
        /// This matches on aaus_farbe, not an agru column, so it is only valid together with the
        /// aaus fragment. The same holds for weit, matr, form, absa, sohl, futt and lage.
        /// </summary>
        private const string _FarbJoin = @"
LEFT JOIN dbo.farb WITH (NOLOCK)
    ON farb_mandant = agru_mandant
   AND farb_farbe   = aaus_farbe
";

        private const string _WeitJoin = @"
LEFT JOIN dbo.weit WITH (NOLOCK)
    ON weit_mandant = agru_mandant
   AND weit_weite   = aaus_weite
";

        private const string _TrmkJoin = @"
LEFT JOIN dbo.trmk WITH (NOLOCK)
    ON trmk_mandant   = agru_mandant
   AND trmk_trademark = agru_trademark
";
        private const string _LiefJoin = @"
LEFT JOIN dbo.lief WITH (NOLOCK)
    ON lief_mandant  = agru_mandant   
   AND lief_key_lief = agru_key_lief
";
        
        private const string _SaisJoin = @"
LEFT JOIN dbo.sais WITH (NOLOCK)
    ON sais_mandant    = agru_mandant   
   AND sais_key_saison = agru_key_saison
";
        /// <summary>
        /// Picks one arek row per article and variant. Its arek_ab is the latest value not after
        /// GETDATE(), and among rows with that arek_ab it has the smallest arek_pos_ref. Example:
        /// rows valid from day 10 (pos 4) and from day 20 (pos 2 and 7), queried on day 25. The MAX
        /// subquery gives day 20 and the MIN subquery gives pos 2, so only that row joins. If no
        /// row is due yet, the subqueries yield NULL and the arek columns stay NULL.
        /// </summary>
        private const string _ArekJoin = @"
LEFT JOIN dbo.arek WITH (NOLOCK)
    ON arek_mandant = agru_mandant
   AND arek_key_agru = agru_key_agru
   AND arek_key_aaus = aaus_key_aaus
   AND arek_pos_ref  = (SELECT MIN(arek_pos_ref) FROM dbo.arek WITH (NOLOCK)
					     WHERE arek_key_agru  = agru_key_agru
					       AND arek_key_aaus  = aaus_key_aaus
					       AND arek_ab        = (SELECT MAX(arek_ab) FROM dbo.arek WITH (NOLOCK)
                            					  WHERE arek_key_agru = agru_key_agru
					                                AND arek_key_aaus = aaus_key_aaus
                              						AND arek_ab      <= GETDATE()))
   AND arek_ab = (SELECT MAX(arek_ab) FROM dbo.arek WITH (NOLOCK)
                   WHERE arek_key_agru = agru_key_agru
                     AND arek_key_aaus = aaus_key_aaus
                     AND arek_ab      <= GETDATE())
";
        /// <summary>
        /// Joins arvk for branch key 0 only. It uses the date and position chosen from arek by the
        /// same subqueries as the arek fragment, so arvk_ab and arvk_pos_ref must match the current
        /// arek row. Without such an arvk row its columns are NULL.
        /// </summary>
        private const string _ArvkJoin =@"
LEFT JOIN dbo.arvk WITH (NOLOCK)
    ON arvk_mandant = agru_mandant
   AND arvk_key_agru = agru_key_agru
   AND arvk_key_aaus = aaus_key_aaus
   AND arvk_key_fili = 0
   AND arvk_pos_ref  = (SELECT MIN(arek_pos_ref) FROM dbo.arek WITH (NOLOCK)
					     WHERE arek_key_agru  = agru_key_agru
					       AND arek_key_aaus  = aaus_key_aaus
					       AND arek_ab        = (SELECT MAX(arek_ab) FROM dbo.arek WITH (NOLOCK)
                            					  WHERE arek_key_agru = agru_key_agru
					                                AND arek_key_aaus = aaus_key_aaus
                              						AND arek_ab      <= GETDATE()))
   AND arvk_ab = (SELECT MAX(arek_ab) FROM dbo.arek WITH (NOLOCK)
                   WHERE arek_key_agru = agru_key_agru
                     AND arek_key_aaus = aaus_key_aaus
                     AND arek_ab      <= GETDATE())
";

        /// <summary>
        /// The fkat, ferl, fhpt and funt fragments match only on category codes, with no mandant
        /// condition. Each deeper level repeats all keys of the levels above it.
        /// </summary>
        private const string _FkatJoin = @"
LEFT JOIN dbo.fkat WITH (NOLOCK)
    ON fkat_fkat = agru_fkat
";

        private const string _FerlJoin = @"
LEFT JOIN dbo.ferl WITH (NOLOCK)
    ON ferl_fkat = agru_fkat
   AND ferl_ferl = agru_ferl
";
        private const string _FhptJoin = @"
LEFT JOIN dbo.fhpt WITH (NOLOCK)
    ON fhpt_fkat = agru_fkat
   AND fhpt_ferl = agru_ferl
   AND fhpt_fhpt = agru_fhpt
";
        private const string _FuntJoin = @"
LEFT JOIN dbo.funt WITH (NOLOCK)
    ON funt_fkat = agru_fkat
   AND funt_ferl = agru_ferl
   AND funt_fhpt = agru_fhpt
   AND funt_funt = agru_funt
";

        private const string _BranJoin = @"
LEFT JOIN dbo.bran WITH (NOLOCK)
    ON bran_mandant = agru_mandant
   AND bran_branche = agru_branche
";
        private const string _RisiJoin = @"
LEFT JOIN dbo.risi WITH (NOLOCK)
    ON risi_mandant = agru_mandant
   AND risi_risiko = agru_risiko
";

        private const string _MatrJoin = @"
LEFT JOIN dbo.matr WITH (NOLOCK)
    ON matr_mandant = agru_mandant
   AND matr_matr = aaus_matr
";
        private const string _FormJoin = @"
LEFT JOIN dbo.form WITH (NOLOCK)
    ON form_mandant = agru_mandant
   AND form_form = aaus_form
";
        private const string _AbsaJoin = @"
LEFT JOIN dbo.absa WITH (NOLOCK)
    ON absa_mandant = agru_mandant
   AND absa_absa = aaus_absa
";
        private const string _ErleJoin = @"
LEFT JOIN dbo.erle WITH (NOLOCK)
    ON erle_mandant = agru_mandant
   AND erle_erlebnis = agru_erlebnis
";
        private const string _SohlJoin = @"
LEFT JOIN dbo.sohl WITH (NOLOCK)
    ON sohl_mandant = agru_mandant
   AND sohl_sohle = aaus_sohle
";
        private const string _FuttJoin = @"
LEFT JOIN dbo.futt WITH (NOLOCK)
    ON futt_mandant = agru_mandant
   AND futt_futter = aaus_futter
";
        private const string _LageJoin = @"
LEFT JOIN dbo.lage WITH (NOLOCK)
    ON lage_mandant = agru_mandant
   AND lage_lagerplatz = aaus_lagerplatz
";
        /// <summary>
        /// Joins on the article only, so an agru row repeats once per attr row of that article. The
        /// ages and okat fragments join on attr_ columns and need this one.
        /// </summary>
        private const string _AttrJoin = @"
LEFT JOIN dbo.attr WITH (NOLOCK)
    ON attr_mandant = agru_mandant
   AND attr_key_agru = agru_key_agru
";
        private const string _JzkzJoin = @"
LEFT JOIN dbo.jzkz WITH (NOLOCK)
    ON jzkz_mandant = agru_mandant
   AND jzkz_jzkz = agru_jzkz
";
        private const string _AgesJoin = @"
LEFT JOIN dbo.ages WITH (NOLOCK)
    ON ages_mandant = attr_mandant
   AND ages_geschlecht = attr_geschlecht
";
        private const string _OkatJoin = @"
LEFT JOIN dbo.okat WITH (NOLOCK)
    ON okat_mandant  = attr_mandant
   AND okat_key_okat = attr_key_okat
";

        /// <summary>
        /// This matches on data_ columns rather than agru or aaus columns. It only works in a query
        /// that provides columns named that way.
        /// </summary>
        private const string _ArltJoin = "  LEFT JOIN dbo.arlt WITH (NOLOCK) ON arlt_mandant = data_mandant AND arlt_key_agru = data_key_agru AND arlt_key_aaus = data_key_aaus\\n";
        private const string _StkzJoin = @"
LEFT JOIN dbo.stkz WITH (NOLOCK)
    ON stkz_mandant = @Mandant
   AND stkz_key_stkz = attr_key_stkz
";
        #endregion

        public FilterJoinsAgru()
        {
            _ErstelleJoins();
        }

        /// <summary>
        /// Keys are table prefixes. Dictionary.Add throws ArgumentException on a repeated key, so
        /// each prefix may appear only once here.
        /// </summary>
        private void _ErstelleJoins()
        {
            // agru is the base of these queries and needs no join text.
            Add("agru", string.Empty);
            Add("aaus", _AausJoin);
            Add("wgru", _WgruJoin);
            Add("farb", _FarbJoin);
            Add("weit", _WeitJoin);
            Add("trmk", _TrmkJoin);
            Add("lief", _LiefJoin);
            Add("sais", _SaisJoin);
            Add("arek", _ArekJoin);
            Add("arvk", _ArvkJoin);
            Add("fkat", _FkatJoin);
            Add("ferl", _FerlJoin);
            Add("fhpt", _FhptJoin);
            Add("funt", _FuntJoin);
            Add("bran", _BranJoin);
            Add("risi", _RisiJoin);
            Add("matr", _MatrJoin);
            Add("form", _FormJoin);
            Add("absa", _AbsaJoin);
            Add("erle", _ErleJoin);
            Add("sohl", _SohlJoin);
            Add("futt", _FuttJoin);
            Add("lage", _LageJoin);
            Add("attr", _AttrJoin);
            Add("jzkz", _JzkzJoin);
            Add("ages", _AgesJoin);
            Add("okat", _OkatJoin);
            Add("arlt", _ArltJoin);
            Add("stkz", _StkzJoin);
        }
    }

    /// <summary>
    /// Join fragments for queries whose rows come from bkor. Unlike the agru set, these carry no
    /// NOLOCK hint.
    /// </summary>
    public class FilterJoinsBkor : Dictionary<string, string>
    {
        #region Felder
        /// <summary>
        /// agru and aaus are inner joins, so bkor rows whose article or variant has no match are
        /// dropped from the result.
        /// </summary>
        private const string _AgruJoin = @"
JOIN dbo.agru
    ON agru_mandant  = bkor_mandant
   AND agru_key_agru = bkor_key_agru
";

        private const string _AausJoin = @"
JOIN dbo.aaus
    ON aaus_mandant  = bkor_mandant
   AND aaus_key_agru = bkor_key_agru
   AND aaus_key_aaus = bkor_key_aaus
";

        private const string _WgruJoin = @"
LEFT JOIN dbo.wgru
    ON wgru_mandant  = bkor_mandant
   AND wgru_warengrp = bkor_warengrp
";

        private const string _FarbJoin = @"
LEFT JOIN dbo.farb
    ON farb_mandant = bkor_mandant
   AND farb_farbe   = bkor_farbe
";

        private const string _WeitJoin = @"
LEFT JOIN dbo.weit
    ON weit_mandant = bkor_mandant
   AND weit_weite   = bkor_weite
";

        private const string _TrmkJoin = @"
LEFT JOIN dbo.trmk
    ON trmk_mandant   = bkor_mandant
   AND trmk_trademark = bkor_trademark
";
        /// <summary>
        /// Joins lief twice. The unaliased copy follows bkop_key_lief, so the bkop fragment has to
        /// be in the query ahead of it. The copy aliased herst follows bkor_key_lief, and its
        /// columns must be qualified with herst.
        /// </summary>
        private const string _LiefJoin = @"
LEFT JOIN dbo.lief
  ON lief_mandant  = bkor_mandant   
 AND lief_key_lief = bkop_key_lief
LEFT JOIN dbo.lief herst
  ON herst.lief_mandant  = bkor_mandant   
 AND herst.lief_key_lief = bkor_key_lief
";
        
        private const string _SaisJoin = @"
LEFT JOIN dbo.sais
    ON sais_mandant    = bkor_mandant   
   AND sais_key_saison = bkor_key_saison_agru
";

        private const string _FtextJoin = @"
LEFT JOIN dbo.ftext
    ON ftext_mandant = bkor_mandant 
   AND ftext_fkat = bkor_fkat 
   AND ftext_ferl = bkor_ferl 
   AND ftext_fhpt = bkor_fhpt 
   AND ftext_funt = bkor_funt
";

        private const string _FkatJoin = @"
LEFT JOIN dbo.fkat
    ON fkat_fkat = bkor_fkat 
";

        private const string _FerlJoin = @"
LEFT JOIN dbo.ferl
    ON ferl_fkat = bkor_fkat 
   AND ferl_ferl = bkor_ferl 
";
        private const string _FhptJoin = @"
LEFT JOIN dbo.fhpt
    ON fhpt_fkat = bkor_fkat 
   AND fhpt_ferl = bkor_ferl 
   AND fhpt_fhpt = bkor_fhpt 
";
        private const string _FuntJoin = @"
LEFT JOIN dbo.funt
    ON funt_fkat = bkor_fkat 
   AND funt_ferl = bkor_ferl 
   AND funt_fhpt = bkor_fhpt 
   AND funt_funt = bkor_funt
";

        private const string _BranJoin = @"
LEFT JOIN dbo.bran
    ON bran_mandant = bkor_mandant
   AND bran_branche = bkor_branche
";
        private const string _RisiJoin = @"
LEFT JOIN dbo.risi
    ON risi_mandant = bkor_mandant
   AND risi_risiko  = bkor_risiko
";

        private const string _MatrJoin = @"
LEFT JOIN dbo.matr
    ON matr_mandant = bkor_mandant
   AND matr_matr    = bkor_matr
";
        private const string _FormJoin = @"
LEFT JOIN dbo.form
    ON form_mandant = bkor_mandant
   AND form_form    = bkor_form
";
        private const string _AbsaJoin = @"
LEFT JOIN dbo.absa
    ON absa_mandant = bkor_mandant
   AND absa_absa    = bkor_absa
";
        private const string _ErleJoin = @"
LEFT JOIN dbo.erle
    ON erle_mandant  = bkor_mandant
   AND erle_erlebnis = bkor_erlebnis
";
        private const string _SohlJoin = @"
LEFT JOIN dbo.sohl
    ON sohl_mandant = bkor_mandant
   AND sohl_sohle   = bkor_sohle
";
        private const string _LageJoin = @"
LEFT JOIN dbo.lage
    ON lage_mandant    = bkor_mandant
   AND lage_lagerplatz = bkor_lagerplatz
";
        private const string _AttrJoin = @"
LEFT JOIN dbo.attr
    ON attr_mandant  = bkor_mandant
   AND attr_key_agru = bkor_key_agru
   AND attr_key_aaus = bkor_key_aaus
";
        private const string _JzkzJoin = @"
LEFT JOIN dbo.jzkz
    ON jzkz_mandant = bkor_mandant
   AND jzkz_jzkz    = bkor_jzkz
";
        /// <summary>
        /// Matches only on the user id, with no mandant condition.
        /// </summary>
        private const string _BenuJoin = @"
LEFT JOIN dbo.benu
    ON bkor_anlageeditor = benu_userid 
";

        private const string _BkopJoin = @"
LEFT JOIN dbo.bkop 
  ON bkop_mandant = bkor_mandant 
 AND bkop_bestnr = bkor_bestnr
";
        private const string _WkopJoin = @"
LEFT JOIN dbo.wkop 
  ON wkop_mandant = bkor_mandant 
 AND wkop_key_wkop = bkor_key_wkop  
";
        private const string _GrpsJoin = @"
LEFT JOIN dbo.grps 
  ON grps_mandant = bkor_mandant 
 AND grps_gg      = bkor_gg 
 AND grps_pos_ref = bkor_pos_ref
";
        /// <summary>
        /// Joins fili twice. The second copy, under alias fili2, follows bkor_key_fili2, so its
        /// columns must be qualified with fili2.
        /// </summary>
        private const string _FiliJoin = @"
LEFT JOIN dbo.fili 
  ON fili_mandant  = bkor_mandant 
 AND fili_key_fili = bkor_key_fili  
LEFT JOIN dbo.fili fili2 
  ON fili2.fili_mandant  = bkor_mandant 
 AND fili2.fili_key_fili = bkor_key_fili2  
";
        private const string _PersJoin = @"
LEFT JOIN dbo.pers 
  ON pers_mandant  = bkor_mandant 
 AND pers_key_pers = bkor_key_pers
";
        private const string _KundJoin = @"
LEFT JOIN dbo.kund 
  ON kund_mandant  = bkor_mandant 
 AND kund_key_kund = bkor_key_kund
";
        /// <summary>
        /// The bestandsart test sits in the ON clause, not in WHERE. bkor rows of any other kind
        /// stay in the result with NULL furn columns. Only rows marked 'F' look up furn by their
        /// article key.
        /// </summary>
        private const string _FurnJoin = @"
LEFT JOIN dbo.furn 
  ON furn_mandant = bkor_mandant 
 AND furn_furnitur = bkor_key_agru 
 AND bkor_bestandsart = 'F'
";
        private const string _ReduJoin = @"
LEFT JOIN dbo.redu
  ON redu_mandant = bkor_mandant 
 AND redu_Redgru  = bkor_Redgru
";
        private const string _GebeJoin = @"
LEFT JOIN dbo.gebe 
  ON gebe_mandant  = bkor_mandant 
 AND gebe_key_gebe = bkor_key_gebe
";
        private const string _BugrJoin = @"
LEFT JOIN dbo.bugr
  ON bugr_mandant = bkor_mandant
 AND bugr_Grund   = bkor_BuchGrund
";
        /// <summary>
        /// Uses agru_mandant and attr_geschlecht, so the agru and attr fragments must both be in
        /// the query.
        /// </summary>
        private const string _AgesJoin =
      @"
LEFT JOIN dbo.ages
    ON ages_mandant = agru_mandant
   AND ages_geschlecht = attr_geschlecht
";
        /// <summary>
        /// Works like the agru-based arvk join, but chooses from arvk itself and relative to the
        /// booking date. It takes the latest arvk_ab not after bkor_budat and, at that date, the
        /// smallest arvk_pos_ref, for branch key 0. Example: arvk rows from day 10 and day 30 with
        /// a booking on day 20 give day 10. A booking dated before every arvk_ab gets NULL columns.
        /// </summary>
        private const string _ArvkJoin = @"
LEFT JOIN dbo.arvk 
    ON arvk_mandant  = bkor_mandant
   AND arvk_key_agru = bkor_key_agru
   AND arvk_key_aaus = bkor_key_aaus
   AND arvk_key_fili = 0
   AND arvk_pos_ref  = (SELECT MIN(arvk_pos_ref) FROM dbo.arvk A
					     WHERE A.arvk_key_agru  = bkor_key_agru
					       AND A.arvk_key_aaus  = bkor_key_aaus
					       AND A.arvk_ab        = (SELECT MAX(arvk_ab) FROM dbo.arvk B
                            					  WHERE B.arvk_key_agru = bkor_key_agru
					                                AND B.arvk_key_aaus = bkor_key_aaus
                              						AND B.arvk_ab      <= bkor_budat))
   AND arvk_ab = (SELECT MAX(arvk_ab) FROM dbo.arvk C
                   WHERE C.arvk_key_agru = bkor_key_agru
                     AND C.arvk_key_aaus = bkor_key_aaus
                     AND C.arvk_ab      <= bkor_budat)
";
        /// <summary>
        /// Only EAN rows with a supplier key set take part. If several such rows share article,
        /// variant and position, the bkor row repeats once per row.
        /// </summary>
        private const string _AeanJoin =@"
LEFT JOIN dbo.aean
    ON aean_mandant = bkor_mandant
   AND aean_key_agru = bkor_key_agru
   AND aean_key_aaus = bkor_key_aaus
   AND aean_pos_ref = bkor_pos_ref
   AND aean_key_lief is NOT NULL
";
        #endregion

        public FilterJoinsBkor()
        {
            _ErstelleJoins();
        }

        private void _ErstelleJoins()
        {
            // bkor is the base of these queries and needs no join text.
            Add("bkor", string.Empty);
            Add("agru", _AgruJoin);
            Add("aaus", _AausJoin);
            Add("wgru", _WgruJoin);
            Add("farb", _FarbJoin);
            Add("weit", _WeitJoin);
            Add("trmk", _TrmkJoin);
            Add("lief", _LiefJoin);
            Add("sais", _SaisJoin);
            Add("ftext", _FtextJoin);
            Add("fkat", _FkatJoin);
            Add("ferl", _FerlJoin);
            Add("fhpt", _FhptJoin);
            Add("funt", _FuntJoin);
            Add("bran", _BranJoin);
            Add("risi", _RisiJoin);
            Add("matr", _MatrJoin);
            Add("form", _FormJoin);
            Add("absa", _AbsaJoin);
            Add("erle", _ErleJoin);
            Add("sohl", _SohlJoin);
            Add("lage", _LageJoin);
            Add("attr", _AttrJoin);
            Add("jzkz", _JzkzJoin);
            Add("benu", _BenuJoin);
            Add("bkop", _BkopJoin);
            Add("wkop", _WkopJoin);
            Add("grps", _GrpsJoin);
            Add("fili", _FiliJoin);
            Add("pers", _PersJoin);
            Add("kund", _KundJoin);
            Add("furn", _FurnJoin);
            Add("redu", _ReduJoin);
            Add("gebe", _GebeJoin);
            Add("bugr", _BugrJoin);
            Add("ages", _AgesJoin);
            Add("arvk", _ArvkJoin);
            Add("aean", _AeanJoin);
        }
    }
}

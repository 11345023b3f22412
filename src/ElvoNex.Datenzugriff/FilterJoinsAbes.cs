/*
 * Holds ready-made SQL JOIN fragments for evaluation queries over abes rows. Each fragment is
 * keyed by its table name, or by table and alias for the lief joins. A second map lists, for each
 * child join, the joins it reads columns from, so a filter on kond also pulls in attr. Almost
 * every fragment binds @Mandant, so the enclosing command must supply that parameter. Fragments
 * read WITH (NOLOCK) and may therefore see uncommitted rows.
 */
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Enthält alle Joins, die aus den möglichen Filterwerten für Auswertungen zwingend gemacht werden.
    /// </summary>
    public class FilterJoinsAbes
    {
        /// <summary>
        /// An inner join, so abes rows whose agru is missing or has agru_deldat set drop out of the
        /// result entirely.
        /// </summary>
        private const string _AgruJoin = @"
JOIN dbo.agru WITH (NOLOCK)
    ON agru_mandant  = @Mandant
   AND agru_key_agru = abes_key_agru
   AND agru_deldat IS NULL
";

        /// <summary>
        /// Also an inner join: abes rows without a matching aaus record for their agru and aaus
        /// keys are removed.
        /// </summary>
        private const string _AausJoin = @"
JOIN dbo.aaus WITH (NOLOCK)
    ON aaus_mandant  = @Mandant
   AND aaus_key_agru = abes_key_agru
   AND aaus_key_aaus = abes_key_aaus
";

        /// <summary>
        /// Reads agru_warengrp, so the agru join must already appear earlier in the statement.
        /// </summary>
        private const string _WgruJoin = @"
LEFT JOIN dbo.wgru WITH (NOLOCK)
    ON wgru_mandant  = @Mandant
   AND wgru_warengrp = agru_warengrp
";

        private const string _FiliJoin = @"
LEFT JOIN dbo.fili WITH (NOLOCK)
    ON fili_mandant  = @Mandant
   AND fili_key_fili = abes_key_fili
";

        /// <summary>
        /// Depends on aaus columns, as do weit, matr, form, absa, sohl, futt and lage below.
        /// </summary>
        private const string _FarbJoin = @"
LEFT JOIN dbo.farb WITH (NOLOCK)
    ON farb_mandant = @Mandant
   AND farb_farbe   = aaus_farbe
";

        private const string _WeitJoin = @"
LEFT JOIN dbo.weit WITH (NOLOCK)
    ON weit_mandant = @Mandant
   AND weit_weite   = aaus_weite
";

        private const string _TrmkJoin = @"
LEFT JOIN dbo.trmk WITH (NOLOCK)
    ON trmk_mandant   = @Mandant
   AND trmk_trademark = agru_trademark
";

        /// <summary>
        /// Alias h (the manufacturer) is the lief row referenced by agru_key_lief. The b, nose,
        /// nosm and ambm fragments read h.lief_key_lief, so those joins need this one.
        /// </summary>
        private const string _HerstellerJoin = @"
LEFT JOIN dbo.lief h WITH (NOLOCK)
    ON h.lief_mandant  = @Mandant   
   AND h.lief_key_lief = agru_key_lief
";

        /// <summary>
        /// Alias l is the lief row from agru_key_lief_gh. The &lt;&gt; 0 condition keeps a key of 0
        /// from matching any supplier, leaving the l columns NULL.
        /// </summary>
        private const string _LieferantJoin = @"
LEFT JOIN dbo.lief l WITH (NOLOCK)
    ON l.lief_mandant  = @Mandant   
   AND l.lief_key_lief = agru_key_lief_gh
   AND l.lief_key_lief <> 0
";

        /// <summary>
        /// Holds two joins under one key. Alias b follows the preferred supplier stored on the
        /// manufacturer (h), and alias z follows the one stored on agru. Both skip key 0, which is
        /// why "lief b" depends on "lief h" in AbhaengigeJoins.
        /// </summary>
        private const string _BevorzugterLieferantJoin = @"
LEFT JOIN dbo.lief b WITH (NOLOCK)
    ON b.lief_mandant  = @Mandant   
   AND b.lief_key_lief = h.lief_key_lief_bevorzugt
   AND b.lief_key_lief <> 0
LEFT JOIN dbo.lief z WITH (NOLOCK)
    ON z.lief_mandant  = @Mandant   
   AND z.lief_key_lief = agru_key_lief_bevorzugt
   AND z.lief_key_lief <> 0
";

        private const string _SaisJoin = @"
LEFT JOIN dbo.sais WITH (NOLOCK)
    ON sais_mandant    = @Mandant   
   AND sais_key_saison = agru_key_saison
";

        /// <summary>
        /// Picks one price validity per article variant: the latest arek_ab not after GETDATE(),
        /// and within it the smallest arek_pos_ref. Example: rows valid from T1 with pos_ref 1 and
        /// 2, plus rows from a later past T2 with pos_ref 3 and 5. This gives arek_ab = T2 and
        /// pos_ref 3. If no row is valid yet, MAX yields NULL, nothing matches and the arek columns
        /// stay NULL.
        /// </summary>
        private const string _ArekJoin = @"
LEFT JOIN dbo.arek WITH (NOLOCK)
    ON arek_mandant  = @Mandant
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
        /// Matched on the arek_pos_ref and arek_ab chosen by the arek join, so it needs that join.
        /// It only takes rows with arvk_key_fili = 0. When arek found nothing, these comparisons
        /// are against NULL and arvk stays empty too.
        /// </summary>
        private const string _ArvkJoin = @"
LEFT JOIN dbo.arvk WITH (NOLOCK)
    ON arvk_mandant  = @Mandant
   AND arvk_key_agru = agru_key_agru
   AND arvk_key_aaus = aaus_key_aaus
   AND arvk_key_fili = 0
   AND arvk_pos_ref  = arek_pos_ref
   AND arvk_ab       = arek_ab
";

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
    ON bran_mandant = @Mandant
   AND bran_branche = agru_branche
";

        private const string _RisiJoin = @"
LEFT JOIN dbo.risi WITH (NOLOCK)
    ON risi_mandant = @Mandant
   AND risi_risiko = agru_risiko
";

        private const string _MatrJoin = @"
LEFT JOIN dbo.matr WITH (NOLOCK)
    ON matr_mandant = @Mandant
   AND matr_matr = aaus_matr
";

        private const string _FormJoin = @"
LEFT JOIN dbo.form WITH (NOLOCK)
    ON form_mandant = @Mandant
   AND form_form = aaus_form
";

        private const string _AbsaJoin = @"
LEFT JOIN dbo.absa WITH (NOLOCK)
    ON absa_mandant = @Mandant
   AND absa_absa = aaus_absa
";

        private const string _ErleJoin = @"
LEFT JOIN dbo.erle WITH (NOLOCK)
    ON erle_mandant = @Mandant
   AND erle_erlebnis = agru_erlebnis
";

        private const string _SohlJoin = @"
LEFT JOIN dbo.sohl WITH (NOLOCK)
    ON sohl_mandant = @Mandant
   AND sohl_sohle = aaus_sohle
";

        private const string _FuttJoin = @"
LEFT JOIN dbo.futt WITH (NOLOCK)
    ON futt_mandant = @Mandant
   AND futt_futter = aaus_futter
";

        private const string _LageJoin = @"
LEFT JOIN dbo.lage WITH (NOLOCK)
    ON lage_mandant = @Mandant
   AND lage_lagerplatz = aaus_lagerplatz
";

        /// <summary>
        /// Keyed only by abes_key_agru, not by aaus. The ages, okat, stkz and kond joins read attr
        /// columns and depend on this join.
        /// </summary>
        private const string _AttrJoin = @"
LEFT JOIN dbo.attr WITH (NOLOCK)
    ON attr_mandant = @Mandant
   AND attr_key_agru = abes_key_agru
";

        private const string _JzkzJoin = @"
LEFT JOIN dbo.jzkz WITH (NOLOCK)
    ON jzkz_mandant = @Mandant
   AND jzkz_jzkz = agru_jzkz
";

        private const string _AgesJoin = @"
LEFT JOIN dbo.ages WITH (NOLOCK)
    ON ages_mandant = @Mandant
   AND ages_geschlecht = attr_geschlecht
";

        private const string _OkatJoin = @"
LEFT JOIN dbo.okat WITH (NOLOCK)
    ON okat_mandant  = @Mandant
   AND okat_key_okat = attr_key_okat
";

        /// <summary>
        /// Reads data_key_agru and data_key_aaus, which none of these fragments supply. They must
        /// come from the query the fragment is inserted into.
        /// </summary>
        private const string _ArltJoin = @"
LEFT JOIN dbo.arlt WITH (NOLOCK)
    ON arlt_mandant = @Mandant
   AND arlt_key_agru = data_key_agru
   AND arlt_key_aaus = data_key_aaus
";

        private const string _NoseJoin = @"
LEFT JOIN dbo.nose WITH (NOLOCK)
    ON nose_mandant = @Mandant
   AND nose_key_lief = h.lief_key_lief
";

        private const string _StkzJoin = @"
LEFT JOIN dbo.stkz WITH (NOLOCK)
    ON stkz_mandant = @Mandant
   AND stkz_key_stkz = attr_key_stkz
";

        private const string _KondJoin = @"
LEFT JOIN dbo.kond WITH (NOLOCK)
    ON kond_mandant = @Mandant
   AND kond_key_kond = attr_key_kond
";

        /// <summary>
        /// Like nose, matched on the manufacturer h, but limited to rows with nosm_aktiv = 1.
        /// </summary>
        private const string _NosmJoin = @"
LEFT JOIN dbo.nosm WITH (NOLOCK)
    ON nosm_mandant = @Mandant
   AND nosm_key_lief = h.lief_key_lief
   AND nosm_aktiv = 1
";

        /// <summary>
        /// Needs abes, aaus and the manufacturer join h at the same time, so every row matches on
        /// article, variant and manufacturer.
        /// </summary>
        private const string _AmbmJoin = @"
LEFT JOIN dbo.ambm WITH (NOLOCK)
    ON ambm_mandant = @Mandant
   AND ambm_key_agru = abes_key_agru
   AND ambm_key_aaus = aaus_key_aaus
   AND ambm_key_lief = h.lief_key_lief
";

        /// <summary>
        /// Alle Joins in einem Directory, key ist der Tabellename
        /// </summary>
        public Dictionary<string, string> Joins;

        /// <summary>
        /// Aufbau: Alle Kindjoins werden einem Eltern-Join zugeordnet
        /// Bsp: 'kond join':'attr join'
        /// bei einer Filterung auf kond, werden die 'attr'- und 'kond'- joins benötigt
        /// </summary>
        public Dictionary<string, List<string>> AbhaengigeJoins;

        /// <summary>
        /// Both maps are built here and are null until the constructor runs. Each instance gets its
        /// own dictionaries, so changes to one instance do not affect another.
        /// </summary>
        public FilterJoinsAbes()
        {
            _ErstelleJoins();
            _ErstelleAbhaengigeJoins();
        }

        private void _ErstelleAbhaengigeJoins()
        {
            // Lists only direct parents. For example, kond maps to attr, and attr has no entry of
            // its own. Keys and values use the same spelling as the Joins keys, including aliases
            // such as "lief h", so they can be looked up there.
            AbhaengigeJoins = new Dictionary<string, List<string>>
            {
                {"arvk", new List<string>{"arek"}},
                {"nose", new List<string>{"lief h"}},
                {"nosm", new List<string>{"lief h"}},
                {"lief b", new List<string>{"lief h"}},
                {"ambm", new List<string>{"lief h"}},
                {"stkz", new List<string>{"attr"}},
                {"kond", new List<string>{"attr"}},
                {"ages", new List<string>{"attr"}},
                {"okat", new List<string>{"attr"}}
            };
        }

        private void _ErstelleJoins()
        {
            // Each key is the table name, plus its SQL alias for lief, so that three lief joins
            // can exist side by side. The "lief b" entry supplies both the b and z aliases.
            Joins = new Dictionary<string, string>
            {
                {"agru", _AgruJoin},
                {"aaus", _AausJoin},
                {"fili", _FiliJoin},
                {"wgru", _WgruJoin},
                {"farb", _FarbJoin},
                {"weit", _WeitJoin},
                {"trmk", _TrmkJoin},
                {"lief h", _HerstellerJoin},
                {"lief l", _LieferantJoin},
                {"lief b", _BevorzugterLieferantJoin},
                {"sais", _SaisJoin},
                {"arek", _ArekJoin},
                {"arvk", _ArvkJoin},
                {"fkat", _FkatJoin},
                {"ferl", _FerlJoin},
                {"fhpt", _FhptJoin},
                {"funt", _FuntJoin},
                {"bran", _BranJoin},
                {"risi", _RisiJoin},
                {"matr", _MatrJoin},
                {"form", _FormJoin},
                {"absa", _AbsaJoin},
                {"erle", _ErleJoin},
                {"sohl", _SohlJoin},
                {"futt", _FuttJoin},
                {"lage", _LageJoin},
                {"attr", _AttrJoin},
                {"jzkz", _JzkzJoin},
                {"ages", _AgesJoin},
                {"okat", _OkatJoin},
                {"arlt", _ArltJoin},
                {"nose", _NoseJoin},
                {"stkz", _StkzJoin},
                {"kond", _KondJoin},
                {"nosm", _NosmJoin},
                {"ambm", _AmbmJoin}
            };
        }
    }
}

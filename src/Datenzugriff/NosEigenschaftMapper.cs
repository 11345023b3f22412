/*
 * Reads an overview of NOS articles for one mandant. A single SQL statement joins the NOS list
 * with article groups, variants, suppliers, season, attributes, stock and prices.
 * ErzeugeDatenObjektAus turns each grouped row into a NosEigenschaft marked ElementStatus.Insert.
 * Only the select-all statement is defined here, and HoleAlle removes its where marker before
 * running it.
 */
using GlobaleDefinitionen;
using System;
using System.Data;
using System.Collections.ObjectModel;

namespace ElvoNex.Datenzugriff
{
	public class NosEigenschaftMapper : DatenMapper<NosEigenschaft>, INosEigenschaftMapper
	{
		protected override void _DefiniereGenerierteSqlStatements()
		{
			// The inner joins on agru, aaus, the manufacturer lief h and sais drop NOS rows that
			// lack any of them; all other joins are optional. Rows with agru_deldat set are
			// excluded. Stock figures are summed over the abes rows within each group of the
			// selected descriptive columns. ISNULL wraps the whole addition, so a row with bestand
			// 5, leihgabe NULL and transfer 2 adds 0, not 7, to bestand.
			_SqlSelectAlle = @"
SELECT agru_key_agru, agru_anr, agru_libez, aaus_bild_name, aaus_NOS_Aktiv, aaus_lianr, aaus_key_aaus,
	   ISNULL(attr_nos_faehig, 0) AS attr_nos_faehig, attr_noei_eigenschaft, ISNULL(noei_bez, '') AS noei_bez,
	   e1.arek_netto, v1.arvk_vk_akt,
	   n.lief_kurz AS lief_kurz_nos,
	   h.lief_kurz AS herst_kurz,
	   weit_bez, farb_bez, sais_bez,
	   SUM(ISNULL(abes_m_bestand + abes_m_leihgabe + abes_m_transfer,0)) AS bestand,
	   SUM(ISNULL(abes_m_dispo,0)) AS dispo,
	   SUM(ISNULL(abes_m_verkauft,0)) AS umsatz,
	   SUM(ISNULL(abes_Max_Best,0)) AS max_nos_menge
  FROM dbo.nosl
  LEFT JOIN dbo.nose
         ON nose_mandant  = nosl_mandant
        AND nose_key_lief = nosl_key_lief
       JOIN dbo.agru   
         ON agru_mandant  = nosl_mandant 
        AND agru_key_agru = nosl_key_agru
       JOIN dbo.aaus   
         ON aaus_mandant  = nosl_mandant 
	    AND aaus_key_agru = nosl_key_agru
	    AND aaus_key_aaus = nosl_key_aaus
       JOIN dbo.lief h 
         ON h.lief_mandant  = agru_mandant 
        AND h.lief_key_lief = agru_key_lief
	   JOIN dbo.sais
	     ON sais_mandant    = nosl_mandant
	    AND sais_key_saison = agru_key_saison
  LEFT JOIN dbo.attr   
         ON attr_mandant  = aaus_mandant 
        AND attr_key_agru = aaus_key_agru 
        AND attr_key_aaus = aaus_key_aaus
  LEFT JOIN dbo.lief n 
	     ON n.lief_mandant  = nosl_mandant 
	    AND n.lief_key_lief = nosl_key_lief
  LEFT JOIN dbo.noei 
	     ON noei_mandant     = attr_mandant
	    AND noei_eigenschaft = attr_noei_eigenschaft
  LEFT JOIN dbo.abes
         ON abes_mandant  = aaus_mandant 
        AND abes_key_agru = aaus_key_agru 
        AND abes_key_aaus = aaus_key_aaus
  LEFT JOIN dbo.weit
	     ON weit_mandant = aaus_mandant
	    AND weit_weite   = aaus_weite
  LEFT JOIN dbo.farb
	     ON farb_mandant = aaus_mandant
	    AND farb_farbe   = aaus_farbe
	  LEFT JOIN dbo.arek e1 ON e1.arek_mandant  = aaus_mandant 
						   AND e1.arek_key_agru = aaus_key_agru
						   AND e1.arek_key_aaus = aaus_key_aaus
						   AND e1.arek_ab = (SELECT MAX(e3.arek_ab)
											   FROM dbo.arek e3
											  WHERE e3.arek_mandant  = e1.arek_mandant
												AND e3.arek_key_agru = e1.arek_key_agru
												AND e3.arek_key_aaus = e1.arek_key_aaus
												AND e3.arek_ab <= GETDATE())
						   AND e1.arek_pos_ref = (SELECT MIN(e2.arek_pos_ref) 
													FROM dbo.arek e2
												   WHERE e2.arek_mandant  = e1.arek_mandant
													 AND e2.arek_key_agru = e1.arek_key_agru
													 AND e2.arek_key_aaus = e1.arek_key_aaus
													 AND e2.arek_ab       = e1.arek_ab)
	  LEFT JOIN dbo.arvk v1 ON v1.arvk_mandant  = aaus_mandant 
						   AND v1.arvk_key_agru = aaus_key_agru
						   AND v1.arvk_key_aaus = aaus_key_aaus
						   AND v1.arvk_key_fili = 0 
						   AND v1.arvk_ab = e1.arek_ab
						   AND v1.arvk_pos_ref = e1.arek_pos_ref	
  WHERE nosl_mandant = @Mandant	
    AND agru_deldat IS NULL
 <<PlatzhalterWhere>>						
 GROUP BY agru_key_agru, agru_anr,  agru_libez, aaus_bild_name, aaus_NOS_Aktiv, aaus_lianr, aaus_key_aaus,
	   attr_nos_faehig, attr_noei_eigenschaft, noei_bez,e1.arek_netto, v1.arvk_vk_akt,
	   n.lief_kurz, h.lief_kurz, weit_bez,farb_bez, sais_bez
  ORDER BY agru_anr
";
		}

		/// <summary>
		/// Runs the select with the &lt;&lt;PlatzhalterWhere&gt;&gt; marker removed, so only the
		/// mandant and deleted-group conditions apply. The parameter check and _Initialisiere run
		/// before _SqlSelectAlle is read.
		/// </summary>
		public ObservableCollection<NosEigenschaft> HoleAlle(ServerParameter parameter)
		{
			_PruefeServerParameter(parameter);
			_Initialisiere();
			return _FuehreSqlStatementAus(parameter, _SqlSelectAlle.Replace("<<PlatzhalterWhere>>", string.Empty));
		}

		public override NosEigenschaft ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			NosEigenschaft nosEigenschaft = new NosEigenschaft();

			nosEigenschaft.aaus_bild_name = _ErmittleWert<string>(datensatz, "aaus_bild_name");
			// lief_kurz_nos is the NOS supplier from the lief alias n, and herst_kurz is the
			// manufacturer from alias h. Both are read by their column aliases.
			nosEigenschaft.lief_kurz_nos = _ErmittleWert<string>(datensatz, "lief_kurz_nos");
			nosEigenschaft.agru_key_agru = _ErmittleWert<int>(datensatz, "agru_key_agru");
			nosEigenschaft.aaus_key_aaus = _ErmittleWert<byte>(datensatz, "aaus_key_aaus");
			nosEigenschaft.agru_anr = _ErmittleWert<string>(datensatz, "agru_anr");
			nosEigenschaft.herst_kurz = _ErmittleWert<string>(datensatz, "herst_kurz");
			nosEigenschaft.aaus_lianr = _ErmittleWert<string>(datensatz, "aaus_lianr");
			nosEigenschaft.agru_libez = _ErmittleWert<string>(datensatz, "agru_libez");
			nosEigenschaft.weit_bez = _ErmittleWert<string>(datensatz, "weit_bez");
			nosEigenschaft.farb_bez = _ErmittleWert<string>(datensatz, "farb_bez");
			nosEigenschaft.sais_bez = _ErmittleWert<string>(datensatz, "sais_bez");
			// attr_nos_faehig and noei_bez pass through ISNULL in the query. Variants without an
			// attribute row therefore read as 0 and as an empty description.
			nosEigenschaft.attr_nos_faehig = _ErmittleWert<bool>(datensatz, "attr_nos_faehig");
			nosEigenschaft.aaus_NOS_Aktiv = _ErmittleWert<bool>(datensatz, "aaus_NOS_Aktiv");
			// The property noei_eigenschaft is read from the attr_noei_eigenschaft column, which
			// the query leaves null when no attribute row exists.
			nosEigenschaft.noei_eigenschaft = _ErmittleWert<string>(datensatz, "attr_noei_eigenschaft");
			nosEigenschaft.noei_bez = _ErmittleWert<string>(datensatz, "noei_bez");
			// The purchase price e1 is the arek row with the latest arek_ab not after the current
			// date. Among rows of that date, it is the one with the smallest arek_pos_ref. The
			// sale price v1 must match that same date and position for filiale 0, so without a
			// current purchase price both price columns stay null.
			nosEigenschaft.arek_netto = _ErmittleWert<decimal>(datensatz, "arek_netto");
			nosEigenschaft.arvk_vk_akt = _ErmittleWert<decimal>(datensatz, "arvk_vk_akt");
			nosEigenschaft.bestand = _ErmittleWert<decimal>(datensatz, "bestand");
			nosEigenschaft.umsatz = _ErmittleWert<decimal>(datensatz, "umsatz");
			nosEigenschaft.dispo = _ErmittleWert<decimal>(datensatz, "dispo");
			nosEigenschaft.max_nos_menge = _ErmittleWert<decimal>(datensatz, "max_nos_menge");

			nosEigenschaft.Status = ElementStatus.Insert;

			return nosEigenschaft;
		}
	}
}

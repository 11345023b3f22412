/*
 * Loads open purchase orders of one supplier together with their summed quantities and values:
 * either all of them, or only those whose order number or supplier order number starts with a
 * search text. _DefiniereGenerierteSqlStatements sets both statement texts. The two public methods
 * bind the client, the supplier and, for the search, the text. The base mapper's
 * _FuehreSqlStatementAus then runs the statement and converts each grouped row with
 * ErzeugeDatenObjektAus. The statement fields stay null until that override has run.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KompatiblerAuftragMapper : DatenMapper<KompatiblerAuftrag>, IKompatiblerAuftragMapper
    {
        /// <summary>
        /// SQL texts set in _DefiniereGenerierteSqlStatements; the second still holds a {0}
        /// placeholder for the row limit.
        /// </summary>
        string _SelectKompatibleAuftraegeFuerEinenArtikel;
        string _SelectSuchergebnisFuerEinenLieferanten;

        /// <summary>
        /// Column names read here must match the aliases in both statements; for example, the value
        /// read as "VK_Wert" fills the Vk_Wert property. The season key and the delivery branch key
        /// are read as nullable values.
        /// </summary>
        public override KompatiblerAuftrag ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
        {
            var kompatiblerAuftrag = new KompatiblerAuftrag
                {
                    bkop_bestnr = _ErmittleWert<int>(datensatz, "bkop_bestnr"),
                    bkop_Auftragsnr = _ErmittleWert<string>(datensatz, "bkop_Auftragsnr"),
                    bkop_memo = _ErmittleWert<string>(datensatz, "bkop_memo"),
                    Menge = _ErmittleWert<decimal>(datensatz, "Menge"),
                    EK_Netto = _ErmittleWert<decimal>(datensatz, "EK_Netto"),
                    Vk_Wert = _ErmittleWert<decimal>(datensatz, "VK_Wert"),
                    sais_bez = _ErmittleWert<string>(datensatz, "sais_bez"),
                    beig_bez = _ErmittleWert<string>(datensatz, "beig_bez"),
                    bkop_beig = _ErmittleWert<string>(datensatz, "bkop_beig"),
                    bkop_editdat = _ErmittleWert<DateTime>(datensatz, "bkop_editdat"),
                    bkop_vk_update = _ErmittleWert<bool>(datensatz, "bkop_vk_update"),
                    bkop_key_fili_Lieferort = _ErmittleWert<int?>(datensatz, "bkop_key_fili_Lieferort"),
                    fili_kurz = _ErmittleWert<string>(datensatz, "fili_kurz"),
                    bkop_key_vert = _ErmittleWert<int>(datensatz, "bkop_key_vert"),
                    bkop_key_saison = _ErmittleWert<short?>(datensatz, "bkop_key_saison"),
                    bkop_filialauftrag = _ErmittleWert<bool>(datensatz, "bkop_filialauftrag"),
                    bkop_vorl_auftrag = _ErmittleWert<bool>(datensatz, "bkop_vorl_auftrag")
                };
                return kompatiblerAuftrag;
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // One row per order. Positions are joined through bpar and bpag and summed, so Menge
            // is the total quantity and EK_Netto is the sum of quantity times purchase price,
            // rounded to two places: 3 x 9.99 plus 2 x 5.00 gives 39.97. Only orders with
            // bkop_statusWE = 0 are returned, most recently edited first. Because of the LEFT
            // JOINs, an order without positions still appears, with empty sums.
            _SelectKompatibleAuftraegeFuerEinenArtikel = @"
SELECT bkop_bestnr, bkop_Auftragsnr, bkop_memo = CONVERT( VARCHAR(30),bkop_memo),
       beig_bez, Menge = SUM(bpag_menge), EK_Netto = ROUND(SUM(bpag_menge*bpag_ek),2),
       VK_Wert = ROUND(SUM(bpag_menge*bpag_vk_soll_brutto),2), sais_bez, bkop_editdat, bkop_vk_update,
       bkop_key_fili_Lieferort, fili_kurz, bkop_key_vert, bkop_key_saison, bkop_beig, bkop_filialauftrag, bkop_vorl_auftrag
 FROM dbo.bkop
 LEFT JOIN dbo.bpar ON bpar_mandant = @Mandant AND bpar_bestnr = bkop_bestnr
 LEFT JOIN dbo.bpag ON bpag_mandant = @Mandant AND bpag_bestnr = bkop_bestnr AND bpag_lfd_nr=bpar_lfd_nr
 LEFT JOIN dbo.sais ON sais_mandant = @Mandant AND sais_key_saison = bkop_key_saison
 LEFT JOIN dbo.beig ON beig_mandant = @Mandant AND beig_eigenschaft = bkop_beig
 LEFT JOIN dbo.fili ON fili_mandant = @Mandant AND fili_key_fili = bkop_key_fili_Lieferort
 WHERE  bkop_mandant = @Mandant AND bkop_key_lief = @KeyLief AND bkop_statusWE = 0
 GROUP BY bkop_mandant, bkop_bestnr, bkop_Auftragsnr, CONVERT(VARCHAR(30),bkop_memo), beig_bez, bkop_beig, sais_bez, bkop_editdat, bkop_vk_update, bkop_key_fili_Lieferort, fili_kurz, bkop_key_vert, bkop_key_saison, bkop_filialauftrag, bkop_vorl_auftrag
 ORDER BY bkop_editdat DESC";

            // Same statement as above, plus the text condition and a TOP {0} row limit. The
            // CONVERT of bkop_memo appears identically in SELECT and GROUP BY, because in a
            // grouped query every non-aggregated select expression must be a grouping expression.
            _SelectSuchergebnisFuerEinenLieferanten = @"
SELECT TOP {0} bkop_bestnr, bkop_Auftragsnr, bkop_memo = CONVERT( VARCHAR(30),bkop_memo),
       beig_bez, Menge = SUM(bpag_menge), EK_Netto = ROUND(SUM(bpag_menge*bpag_ek),2),
       VK_Wert = ROUND(SUM(bpag_menge*bpag_vk_soll_brutto),2), sais_bez, bkop_editdat, bkop_vk_update,
       bkop_key_fili_Lieferort, fili_kurz, bkop_key_vert, bkop_key_saison, bkop_beig, bkop_filialauftrag, bkop_vorl_auftrag
 FROM dbo.bkop
 LEFT JOIN dbo.bpar ON bpar_mandant = @Mandant AND bpar_bestnr = bkop_bestnr
 LEFT JOIN dbo.bpag ON bpag_mandant = @Mandant AND bpag_bestnr = bkop_bestnr AND bpag_lfd_nr=bpar_lfd_nr
 LEFT JOIN dbo.sais ON sais_mandant = @Mandant AND sais_key_saison = bkop_key_saison
 LEFT JOIN dbo.beig ON beig_mandant = @Mandant AND beig_eigenschaft = bkop_beig
 LEFT JOIN dbo.fili ON fili_mandant = @Mandant AND fili_key_fili = bkop_key_fili_Lieferort
 WHERE  bkop_mandant = @Mandant 
        AND bkop_key_lief = @KeyLief 
        AND (bkop_Auftragsnr LIKE @SuchText OR bkop_Auftrag_Lief LIKE @SuchText)
        AND bkop_statusWE = 0 
 GROUP BY bkop_mandant, bkop_bestnr, bkop_Auftragsnr, CONVERT(VARCHAR(30), bkop_memo), beig_bez, bkop_beig, sais_bez, bkop_editdat, bkop_vk_update, bkop_key_fili_Lieferort, fili_kurz, bkop_key_vert, bkop_key_saison, bkop_filialauftrag, bkop_vorl_auftrag
 ORDER BY bkop_editdat DESC";
        }

        /// <summary>
        /// Binds keyLief as an int and applies neither a row limit nor a text filter.
        /// </summary>
        public ObservableCollection<KompatiblerAuftrag> LadeKompatibleAuftraegeFuerEinenLieferanten(ServerParameter serverParameter, int keyLief)
        {
            var parameterliste = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant), 
                Abfragen.ErzeugeParameter("@KeyLief", keyLief)
            };
            return _FuehreSqlStatementAus(serverParameter, parameterliste, _SelectKompatibleAuftraegeFuerEinenArtikel);
        }

        public ObservableCollection<KompatiblerAuftrag> HoleSuchergebnisFuerEinenLieferanten(ServerParameter serverParameter, string suchText, string keyLief, int maximaleAnzahlTreffer)
        {
            IDataParameter[] parameterliste = _ErzeugeParameterFuerMandantSuchtextUndLieferant(serverParameter, suchText, keyLief);
            // The limit is written into the statement text with string.Format (for example, 25
            // gives SELECT TOP 25), while client, text and supplier are bound as parameters.
            return _FuehreSqlStatementAus(serverParameter, parameterliste, string.Format(_SelectSuchergebnisFuerEinenLieferanten, maximaleAnzahlTreffer));
        }

        /// <summary>
        /// A % is appended so that LIKE matches by prefix: "A12" becomes "A12%" and finds order
        /// numbers starting with A12 in either column. Any % or _ already in the text also act as
        /// LIKE wildcards. Here keyLief is bound as a string.
        /// </summary>
        private IDataParameter[] _ErzeugeParameterFuerMandantSuchtextUndLieferant(ServerParameter serverParameter, string suchText, string keyLief)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant), 
                Abfragen.ErzeugeParameter("@SuchText", string.Format("{0}{1}", suchText, "%")),
                Abfragen.ErzeugeParameter("@KeyLief", keyLief)
            };
        }
    }
}

/*
 * For one branch (keyFili) of the current mandant, collects figures from several tables, such as
 * stock sums, open quantities and counts of open records, each as a row of table label, type label
 * and value. Ermittle builds the two parameters, opens a reader over a single UNION query and
 * fills a list of FilialVorkommen from it. Saving and deleting throw NotSupportedException, and
 * the key check accepts every element, so the mapper only reads.
 */
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FilialVorkommenMapper : DatenMapper<FilialVorkommen>, IFilialVorkommenMapper
    {
        private string _SqlSelectVorkommen;

        /// <summary>
        /// Accepts every element without a check.
        /// </summary>
        protected override void _PruefeSchluesselFelder(FilialVorkommen element)
        {
        }

        /// <summary>
        /// Each type label carries its own filter. bkor sums bestandsart 'B' under bebw and 'D'
        /// under bpag. pers rows need both deletion fields NULL, and retk rows need statusRe below
        /// 5. blgk rows need status 0 and kass rows kass_aktiv 1. ifil rows count only when the
        /// joined isti and iber rows both have status 1.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Each SELECT aggregates without GROUP BY, so each yields one row: SUM gives NULL when
            // nothing matches, COUNT gives 0. All cTabelle/cTyp pairs differ, so UNION drops no
            // row, and without ORDER BY the row order is not fixed. The first five abes rows cover
            // only rows with some nonzero quantity, while bebw/Abes and bpag/Abes sum every abes
            // row of the branch. Bpag is the open quantity: ordered 10, received 4 gives 6.
            this._SqlSelectVorkommen =
            @"
SELECT 'abes' AS cTabelle, 'FiliBestand' AS cTyp, SUM(abes_m_bestand) AS nWert
  FROM dbo.abes
 WHERE abes_key_fili = @nKeyFili
   AND abes_mandant  = @nMandant
   AND (abes_m_bestand <> 0 OR abes_m_transfer <> 0 OR abes_m_leihgabe <> 0 OR abes_m_reserviert <> 0 OR abes_m_dispo <> 0)
UNION
SELECT 'abes' AS cTabelle, 'FiliTransfer' AS cTyp, SUM(abes_m_transfer) AS nWert
  FROM dbo.abes
 WHERE abes_key_fili = @nKeyFili
   AND abes_mandant  = @nMandant
   AND (abes_m_bestand <> 0 OR abes_m_transfer <> 0 OR abes_m_leihgabe <> 0 OR abes_m_reserviert <> 0 OR abes_m_dispo <> 0)
UNION
SELECT 'abes' AS cTabelle, 'FiliLeihgabe' AS cTyp, SUM(abes_m_leihgabe) AS nWert
  FROM dbo.abes
 WHERE abes_key_fili = @nKeyFili
   AND abes_mandant  = @nMandant
   AND (abes_m_bestand <> 0 OR abes_m_transfer <> 0 OR abes_m_leihgabe <> 0 OR abes_m_reserviert <> 0 OR abes_m_dispo <> 0)
UNION
SELECT 'abes' AS cTabelle, 'FiliReservierung' AS cTyp, SUM(abes_m_reserviert) AS nWert
  FROM dbo.abes
 WHERE abes_key_fili = @nKeyFili
   AND abes_mandant  = @nMandant
   AND (abes_m_bestand <> 0 OR abes_m_transfer <> 0 OR abes_m_leihgabe <> 0 OR abes_m_reserviert <> 0 OR abes_m_dispo <> 0)
UNION
SELECT 'abes' AS cTabelle, 'FiliDispo' AS cTyp, SUM(abes_m_dispo) AS nWert
  FROM dbo.abes
 WHERE abes_key_fili = @nKeyFili
   AND abes_mandant  = @nMandant
   AND (abes_m_bestand <> 0 OR abes_m_transfer <> 0 OR abes_m_leihgabe <> 0 OR abes_m_reserviert <> 0 OR abes_m_dispo <> 0)
UNION
SELECT 'awal' AS cTabelle, 'FiliAuswahlen' AS cTyp, SUM(awal_menge) AS nWert
  FROM dbo.awal 
 WHERE awal_mandant  = @nMandant
   AND awal_offen    = 1
   AND awal_key_fili = @nKeyFili
UNION
SELECT 'bebw' AS cTabelle, 'Abes' AS cTyp, SUM(abes_m_bestand) AS nWert
  FROM dbo.abes
 WHERE abes_mandant  = @nMandant
   AND abes_key_fili = @nKeyFili
UNION
SELECT 'bebw' AS cTabelle, 'Bebw' AS cTyp, SUM(bebw_menge) AS nWert
  FROM dbo.bebw
 WHERE bebw_mandant  = @nMandant
   AND bebw_key_fili = @nKeyFili
UNION
SELECT 'bebw' AS cTabelle, 'Bkor' AS cTyp, SUM(bkor_menge) AS nWert
  FROM dbo.bkor
 WHERE bkor_bestandsart = 'B'
   AND bkor_mandant     = @nMandant
   AND bkor_key_fili    = @nKeyFili
UNION
SELECT 'blgk' AS cTabelle, 'FiliBelege' AS cTyp, COUNT(*) AS nWert
  FROM dbo.blgk
 WHERE blgk_mandant  = @nMandant
   AND blgk_key_fili = @nKeyFili
   AND blgk_status   = 0
UNION
SELECT 'bpag' AS cTabelle, 'Abes' AS cTyp, SUM(abes_m_dispo) AS nWert
  FROM dbo.abes
 WHERE abes_mandant  = @nMandant
   AND abes_key_fili = @nKeyFili
UNION
SELECT 'bpag' AS cTabelle, 'Bpag' AS cTyp, SUM(bpag_menge - bpag_eing_menge) AS nWert
  FROM dbo.bpag
 WHERE bpag_mandant  = @nMandant
   AND bpag_key_fili = @nKeyFili
UNION
SELECT 'bpag' AS cTabelle, 'Bkor' AS cTyp, SUM(bkor_menge) AS nWert
  FROM dbo.bkor
 WHERE bkor_bestandsart = 'D'
   AND bkor_mandant     = @nMandant
   AND bkor_key_fili    = @nKeyFili
UNION
SELECT 'ifil' AS cTabelle, 'FiliInventur' AS cTyp, COUNT(ifil_key_isti) AS nWert
  FROM dbo.ifil
  JOIN dbo.isti
    ON isti_mandant = ifil_mandant
   AND ifil_key_isti = isti_key_isti 
   AND isti_status   = 1
  JOIN dbo.iber 
    ON iber_mandant  = ifil_mandant 
   AND iber_key_iber = ifil_key_iber 
   AND iber_key_isti = ifil_key_isti
   AND iber_status   = 1
 WHERE ifil_mandant  = @nMandant
   AND ifil_key_fili = @nKeyFili 
UNION
SELECT 'kass' AS cTabelle, 'FiliKassen' AS cTyp, COUNT(*) AS nWert
  FROM dbo.kass
 WHERE kass_aktiv    = 1
   AND kass_mandant  = @nMandant
   AND kass_key_fili = @nKeyFili
UNION
SELECT 'pers' AS cTabelle, 'FiliPersonal' AS cTyp, COUNT(*) AS nWert
  FROM dbo.pers
 WHERE pers_key_fili   = @nKeyFili
   AND pers_mandant    = @nMandant
   AND pers_deldat    IS NULL
   AND pers_deleditor IS NULL
UNION
SELECT 'retk' AS cTabelle, 'FiliRetouren' AS cTyp, COUNT(retk_key_retk) AS nWert
  FROM dbo.retk
 WHERE retk_mandant  = @nMandant
   AND retk_key_fili = @nKeyFili
   AND retk_statusRe < 5
";
        }

        /// <summary>
        /// Returns one object per query row for keyFili and the mandant in serverParameter; the
        /// reader is disposed when the using block ends, so the list must be filled inside it.
        /// </summary>
        public IList<FilialVorkommen> Ermittle(ServerParameter serverParameter, int keyFili)
        {
            using (var reader  = this._ErstelleReaderFuerFilialVorkommen(serverParameter,keyFili))
            {
                IList<FilialVorkommen> ergebnis = new List<FilialVorkommen>();
                this._LiesDatenInListeAus(reader, ergebnis);
                return ergebnis;
            }
        }

        /// <summary>
        /// Runs _SqlSelectVorkommen as plain text; the returned reader belongs to the caller, who
        /// must dispose it, as Ermittle does.
        /// </summary>
        private IDataReader _ErstelleReaderFuerFilialVorkommen(ServerParameter serverParameter, int keyFili)
        {
            var parameterListe = this._DefiniereParameterFuerFilialVorkommen(serverParameter, keyFili);
            var reader         = this.Abfragen.ErstelleReader(serverParameter, this._SqlSelectVorkommen, parameterListe, CommandType.Text);
            return reader;
        }

        private IDataParameter[] _DefiniereParameterFuerFilialVorkommen(ServerParameter serverParameter, int keyFili)
        {
            var ergebnis = new[]
                           {
                               this.Abfragen.ErzeugeParameter("@nMandant", serverParameter.Mandant),
                               this.Abfragen.ErzeugeParameter("@nKeyFili", keyFili),
                            };
            return ergebnis;
        }

        /// <summary>
        /// Reads the aliases cTabelle, cTyp and nWert that every SELECT produces; COUNT results
        /// also arrive in nWert and are read as decimal.
        /// </summary>
        public override FilialVorkommen ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var ergebnis = new FilialVorkommen
                           {
                               Tabelle = _ErmittleWert<string>(datensatz, "cTabelle"),
                               Typ     = _ErmittleWert<string>(datensatz, "cTyp"    ),
                               Wert    = _ErmittleWert<decimal>(datensatz, "nWert"  )
                           };
            return ergebnis;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(FilialVorkommen element)
        {
            // Deleting is not supported by this mapper.
            throw new System.NotSupportedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(FilialVorkommen element)
        {
            // Saving is not supported either.
            throw new System.NotSupportedException();
        }
    }
}

/*
 * Reads the import and export log in dbo.impr for one client and maps each row to an Imexpr. Only
 * entries with impr_typ below 3 are read. Three queries are defined: the log list joined with
 * till, branch and receipt position data; a count of separate notices and errors over recent days;
 * and the oldest log date. Three known status texts lose their trailing period when read. Saving
 * and deleting are not supported and throw.
 */
namespace ElvoNex.Datenzugriff
{
    using System;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Linq;
    using GlobaleDefinitionen;
    using GlobaleDefinitionen.Abbildungen.Auswertung;

    public class ImexprMapper : DatenMapper<Imexpr>, IImexprMapper
    {
        /// <summary>
        /// enthält die _Sql-Text gerenderte Abfrage, um die Hinweis-Summen zu holen
        /// </summary>
        private string _SqlSelectAnzahl;

        /// <summary>
        /// enthält die _Sql-Text gerenderte Abfrage, um das ältesten Datum aus der impr zu holen
        /// </summary>
        private string _SqlSelectAeltesteDatum;

        /// <summary>
        /// definiert die Sql-Statements, die generiert werden
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // For kabp entries, impr_key_table holds till start, receipt number and position as
            // 10-character fields starting at positions 31, 41 and 51. These values are shown and
            // also used to join kabp for kabp_key_agru. For each type, memo, till and branch, the
            // subquery keeps only the row with the lowest impexp_nr*100 + fehler_nr: 4 and 99 give
            // 499, which beats 5 and 3 giving 503. Memos are compared on their first 500
            // characters.
            this._SqlSelectAlle = 
            $@"
 SELECT i.impr_datum, i.impr_impexp_nr, i.impr_status, fili_kurz, kass_bez, i.impr_typ, kass_kasse, fili_key_fili,
       CASE WHEN i.impr_tabelle = 'kabp' THEN CONVERT(bigint, SUBSTRING(i.impr_key_table, 31, 10)) ELSE NULL END AS Kassenstart, 
       CASE WHEN i.impr_tabelle = 'kabp' THEN CONVERT(bigint, SUBSTRING(i.impr_key_table, 41, 10)) ELSE NULL END AS BonNr,
       CASE WHEN i.impr_tabelle = 'kabp' THEN CONVERT(bigint, SUBSTRING(i.impr_key_table, 51, 10)) ELSE NULL END AS Bonpos,
       kabp_key_agru, CONVERT(nvarchar(500),i.impr_memo) AS impr_memo
  FROM dbo.kass
	   LEFT JOIN dbo.impr i
		       ON i.impr_key_fili = kass_key_fili
              AND i.impr_kasse = kass_kasse
              AND i.impr_mandant = kass_mandant
       LEFT JOIN dbo.fili 
               ON i.impr_key_fili = fili_key_fili
              AND i.impr_mandant = fili_mandant
       LEFT JOIN dbo.kabp
               ON kabp_mandant = i.impr_mandant
              AND kabp_key_fili = i.impr_key_fili
              AND kabp_kasse = i.impr_kasse
              AND kabp_key_kast = CASE WHEN i.impr_tabelle = 'kabp' THEN CONVERT(bigint, SUBSTRING(i.impr_key_table, 31, 10)) ELSE NULL END
              AND kabp_bonnr = CASE WHEN i.impr_tabelle = 'kabp' THEN CONVERT(bigint, SUBSTRING(i.impr_key_table, 41, 10)) ELSE NULL END
              AND kabp_bonpos = CASE WHEN i.impr_tabelle = 'kabp' THEN CONVERT(bigint, SUBSTRING(i.impr_key_table, 51, 10)) ELSE NULL END
 WHERE i.impr_typ < 3
   AND i.impr_mandant = @Mandant
   AND ((i.impr_impexp_nr * 100) + i.impr_fehler_nr) = (SELECT MIN((m.impr_impexp_nr * 100) + m.impr_fehler_nr) 
                                                          FROM dbo.impr m 
                                                         WHERE m.impr_typ = i.impr_typ
                                                           AND CONVERT(nvarchar(500),m.impr_memo) = CONVERT(nvarchar(500), i.impr_memo) 
                                                           AND i.impr_mandant = m.impr_mandant
                                                           AND i.impr_kasse = m.impr_kasse
                                                           AND i.impr_key_fili = m.impr_key_fili)
 <<PlatzhalterWhere>>
ORDER BY i.impr_datum DESC
";

            // Takes the entries from seven days before today onward, today included. It groups
            // them into one row per status, memo, till and branch, labelled Hinweis. or Fehler. by
            // whether the status starts with Fehler. The second select counts these groups per
            // label, so Anzahl is the number of separate messages, not of log rows. The temp table
            // is dropped in the same batch.
            this._SqlSelectAnzahl = $@"
SELECT 'Hinweis.' AS impr_status, CONVERT(nvarchar(500),impr_memo) AS Memo, impr_kasse, impr_key_fili, COUNT(*) AS Anzahl 
  INTO #ImExPrSummen
  FROM dbo.impr 
 WHERE impr_status NOT LIKE 'Fehler%' 
   AND impr_typ < 3 
   AND impr_mandant = @Mandant
   AND CONVERT(DATE,impr_datum) >= DATEADD(DAY,-7,CONVERT(DATE,GETDATE()))
 GROUP BY impr_status, CONVERT(nvarchar(500),impr_memo), impr_kasse, impr_key_fili
 UNION
SELECT 'Fehler.' AS impr_status, CONVERT(nvarchar(500),impr_memo)AS Memo, impr_kasse, impr_key_fili, COUNT(*) AS Anzahl 
  FROM dbo.impr 
 WHERE impr_status LIKE 'Fehler%' 
   AND impr_typ < 3
   AND impr_mandant = @Mandant
   AND CONVERT(DATE,impr_datum) >= DATEADD(DAY,-7,CONVERT(DATE,GETDATE()))   
 GROUP BY impr_status, CONVERT(nvarchar(500),impr_memo), impr_kasse, impr_key_fili

SELECT impr_status, COUNT(*) AS Anzahl
  FROM #ImExPrSummen
GROUP BY impr_status

DROP TABLE #ImExPrSummen
";

            // Oldest date over all of the client's entries with type below 3, with no seven-day
            // limit.
            this._SqlSelectAeltesteDatum = $@"
SELECT MIN(impr_datum) AS impr_datum
  FROM dbo.impr
 WHERE impr_mandant = @Mandant
   AND impr_typ < 3
";

        }

        /// <summary>
        /// holt die Anzahl der Hinweise vom letzten Exportvorgang
        /// </summary>
        /// <param name="serverparameter">die serverparameter (Server, Mandant, NL)</param>
        public ObservableCollection<Imexpr> HoleAnzahl(ServerParameter serverparameter)
        {
            // Checks the parameters and runs _Initialisiere before the query, as HoleAeltesteDatum
            // also does.
            this._PruefeServerParameter(serverparameter);
            this._Initialisiere();

            // Returns at most two rows, labelled Hinweis. and Fehler.; _PasseStatusAn shortens the
            // first to Hinweis.
            return this._FuehreSqlStatementAus(serverparameter, this._SqlSelectAnzahl);
        }

        /// <summary>
        /// holt das aletseste Datum aus der impr
        /// </summary>
        /// <param name="serverparameter">die serverparameter (Server, Mandant, NL)</param>
        /// <returns>das älteste Datum</returns>
        public DateTime? HoleAeltesteDatum(ServerParameter serverparameter)
        {
            this._PruefeServerParameter(serverparameter);
            this._Initialisiere();

            var eintrag = this._FuehreSqlStatementAus(serverparameter, this._SqlSelectAeltesteDatum);
            if (eintrag == null || !eintrag.Any())
            {
                // No row means there is no date.
                return null;
            }

            var datum = eintrag.First().impr_datum;
            // Dates before the year 1900 are returned as null.
            if (datum.Year >= 1900)
            {
                return datum;
            }

            return null;
        }

        /// <summary>
        /// Hole die Daten aus dem IDataRecord
        /// </summary>
        /// <param name="datensatz"></param>
        /// <returns>Neues Imexpr-Objekt</returns>
        public override Imexpr ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // The same mapping serves all three queries, and each query returns only some of these
            // columns.
            var data = new Imexpr
                           {
                               impr_datum = this._ErmittleWert<DateTime>(datensatz, "impr_datum"),
                               impr_impexp_nr = this._ErmittleWert<int>(datensatz, "impr_impexp_nr"),
                               impr_status = this._ErmittleWert<string>(datensatz, "impr_status"),
                               fili_kurz = this._ErmittleWert<string>(datensatz, "fili_kurz"),
                               kass_bez = this._ErmittleWert<string>(datensatz, "kass_bez"),
                               impr_typ = this._ErmittleWert<byte>(datensatz, "impr_typ"),
                               kass_kasse = this._ErmittleWert<byte>(datensatz, "kass_kasse"),
                               fili_key_fili = this._ErmittleWert<int>(datensatz, "fili_key_fili"),
                               kassenstart = this._ErmittleWert<int>(datensatz, "kassenstart"),
                               bonNr = this._ErmittleWert<int>(datensatz, "bonNr"),
                               bonpos = this._ErmittleWert<int>(datensatz, "bonpos"),
                               impr_memo = this._ErmittleWert<string>(datensatz, "impr_memo"),
                               kabp_key_agru = this._ErmittleWert<int>(datensatz, "kabp_key_agru"),
                               anzahl = this._ErmittleWert<int>(datensatz, "Anzahl")
                           };
            return this._PasseStatusAn(data);
        }

        /// <summary>
        /// Passt die Stati aus der TP_Import-Funktion an und passt i die Texte im Client an
        /// </summary>
        /// <param name="data"></param>
        private Imexpr _PasseStatusAn(Imexpr data)
        {
            if (string.IsNullOrEmpty(data.impr_status))
            {
                // A null or empty status is returned as it is.
                return data;
            }

            // Each known status is compared after trimming and loses its trailing period; other
            // texts stay as read, untrimmed.
            if (string.Equals(data.impr_status.Trim(), @"Hinweis."))
            {
                data.impr_status = "Hinweis";
            }

            if (string.Equals(data.impr_status.Trim(), "Export-Fehler."))
            {
                data.impr_status = "Export-Fehler";
            }

            if (string.Equals(data.impr_status.Trim(), "Fehlerhafter Datensatz."))
            {
                data.impr_status = "Fehlerhafter Datensatz";
            }

            return data;
        }

        /// <summary>
        /// Prüft die Felder gegen Nullwerte und Platzhalter
        /// </summary>
        /// <param name="element"></param>
        protected override void _PruefeSchluesselFelder(Imexpr element)
        {
        }

        /// <summary>
        /// Deleting and saving both throw, so this mapper can only read.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Imexpr element)
        {
            throw new NotSupportedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Imexpr element)
        {
            throw new NotSupportedException();
        }
    }
}

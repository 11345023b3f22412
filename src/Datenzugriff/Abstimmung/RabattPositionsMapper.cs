/*
 * Finds or creates the prak key whose positions equal a given list of discount positions, using
 * one SQL batch. SpeichereRabatte first fills the shared parameter list and the temp-table INSERT
 * text. It then joins the statement parts in a fixed order and runs them as one scalar query whose
 * result is the key. The element-wise operations of the DatenMapper base throw
 * NotSupportedException here, so this mapper serves only that call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class RabattPositionsMapper : DatenMapper<Prap>, IRabattPositionsMapper
    {
        /// <summary>
        /// Optional SQL placed in front of the batch when it is not null or whitespace.
        /// </summary>
        public string SqlTestInitialisierung { get; set; }
        private string _SqlSuchenUndHinzufuegen;
        private string _SqlCreateTempTabelle;
        private string _SqlTempTabelleFuellenBasis;
        private string _SqlTempTabelleFuellen;

        private List<IDataParameter> _GesamtParameterListe;

        public int SpeichereRabatte(ServerParameter serverParameter, IList<Prap> rabattliste)
        {
            _ErstelleParameterListeUndTempTabFuellStatement(serverParameter.UserId, rabattliste);
            var statement = _ErstelleGesamtStatement();

            try { return (int)Abfragen.ErmittleWertAusStatement(serverParameter, statement, _GesamtParameterListe.ToArray(), CommandType.Text); }
            catch (Exception ex) { LogSchreiber.SchreibeLogEintrag(LogLevel.Error, statement, "", "IPOS", ex); throw; }

        }

        /// <summary>
        /// Relies on _SqlTempTabelleFuellen from the previous step. The part order matters: the
        /// temp table must exist before it is filled, and the search reads it.
        /// </summary>
        private string _ErstelleGesamtStatement()
        {
            var statement = string.IsNullOrWhiteSpace(SqlTestInitialisierung) ? string.Empty : SqlTestInitialisierung;
            statement += _SqlCreateTempTabelle;
            statement += _SqlTempTabelleFuellen;
            statement += _SqlSuchenUndHinzufuegen;
            return statement;
        }

        private void _ErstelleParameterListeUndTempTabFuellStatement(string userId, IEnumerable<Prap> rabattliste)
        {
            // Clears the text and parameters of an earlier call before anything is appended.
            _InitialisiereStatUndParameter();
            _GesamtParameterListe.Add(Abfragen.ErzeugeParameter("@UserId", userId));

            // Parameter names take the position number as suffix. Two entries with the same
            // prap_posnr would therefore give duplicate parameter names and would also clash on
            // the temp table's primary key.
            foreach (var prap in rabattliste)
            {
                _ErstelleParameterFuerInsertInTempTab(prap);
                _SqlTempTabelleFuellen += _ErstellInsertInTempTab(prap);
            }
        }

        private void _ErstelleParameterFuerInsertInTempTab(Prap prap)
        {
            _GesamtParameterListe.Add(Abfragen.ErzeugeParameter(string.Format("@PosNr{0}", prap.prap_posnr), prap.prap_posnr));
            _GesamtParameterListe.Add(Abfragen.ErzeugeParameter(string.Format("@Bez{0}", prap.prap_posnr), prap.prap_bez));
            _GesamtParameterListe.Add(Abfragen.ErzeugeParameter(string.Format("@Rabatt{0}", prap.prap_posnr), prap.prap_rabatt));
            _GesamtParameterListe.Add(Abfragen.ErzeugeParameter(string.Format("@Additv{0}", prap.prap_posnr), prap.prap_additiv));
            _GesamtParameterListe.Add(Abfragen.ErzeugeParameter(string.Format("@Aktiv{0}", prap.prap_posnr), prap.prap_aktiv));
        }

        private string _ErstellInsertInTempTab(Prap prap)
        {
            return  _SqlTempTabelleFuellenBasis
                        .Replace("<<PosNr>>", string.Format("@PosNr{0}", prap.prap_posnr))
                        .Replace("<<Bez>>", string.Format("@Bez{0}", prap.prap_posnr))
                        .Replace("<<Rabatt>>", string.Format("@Rabatt{0}", prap.prap_posnr))
                        .Replace("<<Additv>>", string.Format("@Additv{0}", prap.prap_posnr))
                        .Replace("<<Aktiv>>", string.Format("@Aktiv{0}", prap.prap_posnr));
        }

        private void _InitialisiereStatUndParameter()
        {
            _SqlTempTabelleFuellen = string.Empty;
            _GesamtParameterListe = new List<IDataParameter>();
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // COLLATE database_default lets bez be compared with prap_bez in the current
            // database's collation. posnr as primary key admits each position number once.
            _SqlCreateTempTabelle = @"
CREATE TABLE #rabatte 
(
	[posnr] [tinyint] NOT NULL,
	[bez] [nvarchar](50) COLLATE database_default NOT NULL,
	[rabatt] [numeric](5, 2) NOT NULL,
	[additiv] [bit] NOT NULL, 
    [aktiv] [bit] NULL, 
	CONSTRAINT [PK] PRIMARY KEY CLUSTERED ([posnr] ASC)
)
";


            // _ErstellInsertInTempTab replaces the <<...>> markers for each position; the trailing
            // line break puts each INSERT on its own line.
            _SqlTempTabelleFuellenBasis = "INSERT INTO #rabatte VALUES (<<PosNr>>, <<Bez>>, <<Rabatt>>, <<Additv>>, <<Aktiv>>)\r\n";

            // A prak key qualifies when every one of its prap rows matches a #rabatte row on all
            // columns, with NULL aktiv matching NULL, and its match count equals the number of
            // given positions. Example with positions 1 and 2: a key having exactly these rows
            // qualifies; one with an extra row is removed by NOT IN; one with only position 1
            // fails HAVING. The lowest qualifying key wins. Otherwise a transaction creates prak
            // MAX+1 (1 on an empty table) with these positions. An empty list never qualifies, so
            // it creates a prak with no positions.
            _SqlSuchenUndHinzufuegen = @"
DECLARE @KeyPrak INT,
		@AnzahlRabatte TINYINT
		
SELECT @AnzahlRabatte = COUNT(*) FROM #rabatte

SELECT p1.prap_key_prak, COUNT(*) AS Anzahl
  INTO #rabattschluessel
  FROM dbo.prap p1 LEFT OUTER JOIN #rabatte r1 ON r1.posnr = p1.prap_posnr 
                                              AND r1.bez = p1.prap_bez 
                                              AND r1.rabatt = p1.prap_rabatt 
                                              AND r1.additiv = p1.prap_additiv 
                                              AND (r1.aktiv = p1.prap_aktiv OR (r1.aktiv IS NULL AND p1.prap_aktiv IS NULL)) 
 WHERE r1.posnr IS NOT NULL
   AND p1.prap_key_prak NOT IN (SELECT p2.prap_key_prak 
 								  FROM dbo.prap p2 LEFT OUTER JOIN #rabatte r2 ON r2.posnr = p2.prap_posnr 
																	  AND r2.bez = p2.prap_bez 
																	  AND r2.rabatt = p2.prap_rabatt 
																	  AND r2.additiv = p2.prap_additiv 
																	  AND (r2.aktiv = p2.prap_aktiv OR (r2.aktiv IS NULL AND p2.prap_aktiv IS NULL))
							     WHERE r2.posnr IS NULL)
GROUP BY p1.prap_key_prak
 HAVING COUNT(*) = @AnzahlRabatte							     

SELECT @KeyPrak = MIN(prap_key_prak) FROM #rabattschluessel  
IF @KeyPrak IS NULL
BEGIN
    BEGIN TRANSACTION @UserId
	SELECT @KeyPrak = ISNULL(MAX(prak_key_prak),0) + 1 FROM dbo.prak
	INSERT INTO [dbo].[prak] ([prak_key_prak],[prak_Bez],[prak_editor],[prak_editdat]) VALUES (@KeyPrak, '', 0, GETDATE())
	INSERT INTO [dbo].[prap] ([prap_key_prak],[prap_posnr],[prap_bez],[prap_rabatt],[prap_additiv],[prap_aktiv]) 
		SELECT @KeyPrak, posnr, bez, rabatt, additiv, aktiv FROM #rabatte
    COMMIT TRANSACTION @UserId
END

SELECT @KeyPrak

DROP TABLE #rabatte 
DROP TABLE #rabattschluessel
";
        }

        protected override void _PruefeSchluesselFelder(Prap element)
        {
            // The single-element operations have no meaning for this batch mapper and fail at
            // once.
            throw new NotSupportedException();
        }

        public override Prap ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            throw new NotSupportedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Prap element)
        {
            throw new NotSupportedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Prap element)
        {
            throw new NotSupportedException();
        }
    }
}

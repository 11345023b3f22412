using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Evaluation that counts distinct articles per group. The usual grouped query becomes an inner
    /// query with one row per article, and the outer query counts those rows.
    /// </summary>
    public class AuswertungsvorgangAnzahlArtikel : Auswertungsvorgang
    {
        /// <summary> Erstellt ein neues AuswertungsvorgangAnzahlArtikel.
        /// </summary>
        public AuswertungsvorgangAnzahlArtikel(IList<Ergebnisspalte> spaltenliste, string praefix, string vorgangsfilter, bool vorzeichenUmdrehen, bool spaltenBeruecksichtigen = true)
            : base(spaltenliste, praefix, vorgangsfilter, vorzeichenUmdrehen, spaltenBeruecksichtigen)
        {
        }

        /// <summary> Gibt eine Liste von Auswertungsgruppierungsebenen zurück, in der alle Ebenen, die nicht für die Anzeige gekennzeichnet sind, wegfallen.
        /// </summary>
        public override IList<Auswertungsgruppierungsebene> EntferneGruppierungNichtFuerAnzeige(IList<Auswertungsgruppierungsebene> gruppierungsebenen)
        {
            // Levels marked NichtFuerAnzeige are removed before the base class sees the list, so
            // the base only gets the levels meant for display.
            var gruppierungsebenenFergs = gruppierungsebenen.Where(g => !g.NichtFuerAnzeige).ToList(); // Die Ebenen über die FERGs

            return base.EntferneGruppierungNichtFuerAnzeige(gruppierungsebenenFergs);
        }

        /// <summary> Erstellt den SQL-Statement für die InitialisierungAuswertung anhand der übergebenen Anweisungsteile.
        /// Die Teile werden zeilenweise aneinandergehängt.
        /// </summary>
        /// <param name="dateFirstFuerWochentag">DATEFIRST für die Ermittlung des Wochentags. 1 = Montag.</param>
        /// <param name="insertStatementErsterTeil">Der für die Initialisierung zum Anlegen der Temp-Tabelle.</param>
        /// <param name="zielSpaltenliste">Die Zielspalten, in die die Daten eingefügt werden sollen</param>
        /// <param name="quellSpaltenliste">Die Quellspalten, die aus SELECT-Statement zurückgegeben werden</param>
        /// <param name="fromClause">Der From-Clause.</param>
        /// <param name="whereClause">Der Where-Clause. Darf leer oder whitespace sein.</param>
        /// <param name="groupByClause">Der Group-By-Clause. Darf leer oder whitespace sein.</param>
        /// <param name="havingClause">Der Having-Clause. Darf leer oder whitespace sein.</param>
        /// <param name="gruppierungsSpaltenFuerErgebnis">Die Spalten, die gelesen und gruppiert werden für die Auswertung.
        /// Da nach der Anzahl der Artikel gruppiert wird, wird die aktuell vorhandene Gruppierung in die Inner Query gelegt und
        /// die Ebenen der Gruppierung für die Bestimmung der Artikel-Anzahl nicht mehr für den GROUP BY benötigt.</param>
        public override string ErmittleSqlStatement(string dateFirstFuerWochentag, string insertStatementErsterTeil, string zielSpaltenliste, string quellSpaltenliste, 
            string fromClause, string whereClause, string groupByClause, string havingClause, string gruppierungsSpaltenFuerErgebnis)
        {
            // Die Zählung der Artikel wird hier an der Stelle vorgenommen.
            // Die alte Zählungsmethode über die Spalte AnzahlArtikel wird hier daher entfernt, da die Zählung hier extra gemacht wird.
            quellSpaltenliste = quellSpaltenliste.Replace(", COUNT(DISTINCT bkor_key_agru) AS AnzahlArtikel", "");

            // Es muss das Feld bkor_key_agru vorhanden sein.
            // Dies ist aktuell durch die FERGs gegeben.
            if (!quellSpaltenliste.Contains("bkor_key_agru"))
            {
                // The alias data_key_agru is what the outer COUNT(DISTINCT data_key_agru) reads.
                // Without this column the outer query has nothing to count.
                quellSpaltenliste += ", bkor_key_agru AS data_key_agru";
            }

            // Der Group By wird mit der Gruppierung auf bkor_key_agru mit ergänzt
            // Dies ist aktuell durch die FERGs gegeben.
            if (!groupByClause.Contains("bkor_key_agru"))
            {
                if(string.IsNullOrEmpty(groupByClause))
                {
                    groupByClause = "bkor_key_agru";
                }
                else
                {
                    // Grouping the inner query on the article key gives one row per article and
                    // group, so each article is counted once in the outer query.
                    groupByClause += ", bkor_key_agru";
                }

            }

            // data_jahr und data_monat müssen im Aggregat weggenommen werden.
            gruppierungsSpaltenFuerErgebnis = _EntferneDataMonatUndJahr(gruppierungsSpaltenFuerErgebnis); 

            // Das Statement wird angepasst
            var sqlZeilen = new List<string>
            {
                dateFirstFuerWochentag,
                insertStatementErsterTeil,
                _EntferneDataMonatUndJahr(zielSpaltenliste),
                $"SELECT {gruppierungsSpaltenFuerErgebnis}, COUNT(DISTINCT data_key_agru) AS AnzahlArtikel FROM (",
                $"{quellSpaltenliste}, SUM(bkor_menge) AS Menge",
                fromClause,
                whereClause,
                groupByClause,
                havingClause,
                ") Artikel",
                $"GROUP BY {gruppierungsSpaltenFuerErgebnis}",
                "HAVING SUM(Menge) <> 0"
            };

            // Each part goes on its own line. Empty where, group-by or having parts just become
            // blank lines. The outer HAVING drops every group whose summed Menge is 0.
            return string.Join(Environment.NewLine, sqlZeilen);
        }

        /// <summary> Entfernt die Spalten data_jahr, data_monat, data_pos_ref und data_key_fili.
        /// </summary>
        private string _EntferneDataMonatUndJahr(string str)
        {
            // The "x, " forms run before the ", x" forms, so a column in the middle loses exactly
            // one comma. "data_jahr, data_monat, a" becomes "data_jahr, a" and then "a". A column
            // standing alone with no comma next to it is left as it is.
            return str.Replace("data_monat, ", "")
                      .Replace("data_jahr, ", "")
                      .Replace(", data_monat", "")
                      .Replace(", data_jahr", "")
                    
                      .Replace("data_pos_ref, ", "")
                      .Replace("data_key_fili, ", "")
                      .Replace(", data_pos_ref", "")
                      .Replace(", data_key_fili", "")
                ;
        }
    }
}

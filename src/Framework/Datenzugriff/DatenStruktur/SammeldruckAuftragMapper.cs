using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;

using ElvoNex.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Klasse für den Datenbankzugriff auf die Sammeldruck Artikel am Auftrag.
    /// </summary>
    public class SammeldruckAuftragMapper : DatenMapper<SammeldruckArtikel>, ISammeldruckAuftragMapper
    {
        #region Felder

        /// <summary>
        /// SqlStatement für den Zugriff auf Auftraege
        /// 
        /// bpag.bpag_eing_menge:
        /// - Menge aus Auftrag oder Warenkorb in Dispopositionsauftraege oder andere Aufträge (die flags "agru.agru_disp" und "auf.auf_rdis" sind abgeschaltet), dann  0
        /// - Menge aus Auftrag oder Warenkorb in Dispopositionsauftraege, dann eingetragene Menge aus dem Auftrag oder Warenkorb (die flags "agru.agru_disp" und "auf.auf_rdis" sind aktiv sind abgeschaltet)
        /// - Menge im Warenkorb im Dispositionsauftraegen, dann die Menge im Warenkorb
        /// - Menge im Wareneingang in Bestellungsauftraege, dann wird die Menge im Wareneingang eingetragen (Die flags "agru.agru_disp" ist abgeschaltet, "auf.auf_rdis" ist eingeschaltet)
        /// </summary>
        private string _SqlSelectSammeldruckAuftragWareneingang;

        /// <summary>
        /// SqlStatement für den Zugriff auf Wareneingänge
        /// </summary>
        private string _SqlSelectSammeldruckAuftragDispo;

        /// <summary>
        /// Speichert das komplette Select-Statement
        /// </summary>
        private StringBuilder _SelectStatement;

        #endregion

        #region Methoden

        /// <summary>
        /// Initialisiert den Sql-String zur Abfrage der Sammeldruck-Artikel im Dispo.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Order positions, where the LEFT JOINs keep positions without a goods receipt (wpag
            // columns NULL). A position with several matching wpag rows appears once per row.
            // bkop, agru, aaus and webe add no selected columns; bkop serves filter conditions
            // such as bkop_Auftragsnr. The placeholder is replaced in _ErgaenzeStatementUmFilter.
            _SqlSelectSammeldruckAuftragWareneingang = @"
SELECT bpag_mandant AS mandant, 
       bpar_key_agru AS key_agru,
	   bpar_key_aaus AS key_aaus, 
	   bpag_pos_ref AS posref,
	   bpag_key_fili AS key_fili,
       bpag_menge,
       bpag_eing_menge,
       wpag_menge,
       wkop_Lieferschein_Lief, 
       bpag_bestnr  AS bestnr,
       bpag_lfd_nr, 
       wkop_key_wkop, 
       wpag_key_wpag,
       wpag_key_wpar
  FROM dbo.bpag
  LEFT JOIN dbo.bpar ON bpar_mandant = bpag_mandant
                    AND bpar_bestnr = bpag_bestnr 
                    AND bpar_lfd_nr = bpag_lfd_nr 
                    AND bpar_key_agru = bpag_key_agru 
                    AND bpar_key_aaus = bpag_key_aaus
  LEFT JOIN dbo.bkop ON bkop_mandant = bpag_mandant
                    AND bkop_bestnr = bpag_bestnr
  LEFT JOIN dbo.agru ON agru_mandant = bpag_mandant 
                    AND agru_key_agru = bpag_key_agru
  LEFT JOIN dbo.aaus ON aaus_mandant = bpag_mandant 
                    AND aaus_key_agru = bpag_key_agru 
                    AND aaus_key_aaus = bpag_key_aaus
  LEFT JOIN dbo.webe ON webe_mandant = bpag_mandant 
                    AND webe_bestnr = bpag_bestnr
  LEFT JOIN dbo.wpag ON wpag_mandant = bpag_mandant 
                    AND wpag_pos_ref  = bpag_pos_ref 
                    AND wpag_key_fili = bpag_key_fili
                    AND wpag_bestnr = bpag_bestnr
                    AND wpag_lfd_nr = bpag_lfd_nr
  LEFT JOIN dbo.wkop ON wkop_mandant = wpag_mandant 
                    AND wkop_key_wkop = wpag_key_wkop
WHERE bpag.bpag_mandant = @Mandant
<<PlatzhalterWhereAuftrag>>
";

            // Starts with UNION, so it only works appended to the order statement. Column count
            // and order must match it. UNION drops identical rows. wpag_bestnr <= 0 limits this
            // part to receipts without an order, which is why both bpag quantities are the
            // constant 0.
            _SqlSelectSammeldruckAuftragDispo = @"
UNION
SELECT wpag_mandant AS mandant,
       wpar_key_agru as key_agru,
	   wpar_key_aaus AS key_aaus,
	   wpag_pos_ref AS posref,
	   wpag_key_fili AS key_fili,
	   0 AS bpag_menge,
       0 AS bpag_eing_menge,
	   wpag_menge,
	   wkop_Lieferschein_Lief,
	   wpag_bestnr AS bestnr,
	   wpag_lfd_nr AS lfd_nr, 
       wkop_key_wkop, 
       wpag_key_wpag,
       wpag_key_wpar
 FROM dbo.wpag
LEFT JOIN dbo.wkop ON wkop_mandant = wpag_mandant
                  AND wkop_key_wkop = wpag_key_wkop
LEFT JOIN dbo.wpar ON wpar_mandant = wpag_mandant
                  AND wpar_key_wpar = wpag_key_wpar
                  AND wpar_key_wkop = wpag_key_wkop
LEFT JOIN dbo.agru ON agru_mandant = wpag_mandant 
                  AND agru_key_agru = wpar_key_agru
LEFT JOIN dbo.aaus ON aaus_mandant = wpag_mandant
			      AND aaus_key_agru = wpar_key_agru
			      AND aaus_key_aaus = wpar_key_aaus
WHERE wpag.wpag_mandant = @Mandant
  AND wpag.wpag_bestnr <= 0
<<PlatzhalterWhereWareneingang>>
";
        }

        /// <summary>
        /// Liefert die Collection von Datenobjekten nach den Filterkriterien.
        /// </summary>
        /// <param name="serverParameter">Die notwendigen Parameter für den Server.</param>
        /// <param name="filterkriterien">Filterkriterium.</param>
        /// <returns>Liste mit Datenobjekten.</returns>
        public ObservableCollection<SammeldruckArtikel> HoleAlleFuerAuftragsfilter(
            ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            // The template stays untouched and a new statement is built per call.
            var test = new StringBuilder(_SqlSelectSammeldruckAuftragWareneingang);

            // Hole die Wareneingänge ohne Bestellung, wenn kein Filter-Kriterium auf dem Lieferdatum (bpag_liefzeit) liegt.
            if (filterkriterien.All(x => x.Tabellenfeld != "bpag_liefzeit"))
            {
                // Without this part the statement has no Wareneingang placeholder, and its later
                // replacement changes nothing.
                test.Append(_SqlSelectSammeldruckAuftragDispo);
            }

            return _HoleAlleFuerFilter(serverParameter, filterkriterien, test.ToString());
        }

        /// <summary>
        /// Erzeugt das Datenobjekt aus dem Datensatz.
        /// </summary>
        /// <param name="datensatz">Datensatz aus Datenbank.</param>
        /// <returns>Datenobjekt</returns>
        public override SammeldruckArtikel ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Column names of a UNION come from its first part, so the running number is read as
            // bpag_lfd_nr even though the second part aliases it lfd_nr. wpag_key_wpar is selected
            // but not read.
            var element = new SammeldruckArtikel
            {
                Mandant = _ErmittleWert<byte>(datensatz, "mandant"),
                KeyAgru = _ErmittleWert<int>(datensatz, "key_agru"),
                KeyAaus = _ErmittleWert<byte>(datensatz, "key_aaus"),
                PosRef = _ErmittleWert<byte>(datensatz, "posref"),
                KeyFili = _ErmittleWert<int>(datensatz, "key_fili"),
                BpagMenge = _ErmittleWert<decimal>(datensatz, "bpag_menge"),
                BpagEingMenge = _ErmittleWert<decimal>(datensatz, "bpag_eing_menge"),
                WpagMenge = _ErmittleWert<int>(datensatz, "wpag_menge"),
                Lieferschein = _ErmittleWert<string>(datensatz, "wkop_Lieferschein_Lief"),
                BestNr = _ErmittleWert<int>(datensatz, "bestnr"),
                LfdNr = _ErmittleWert<short>(datensatz, "bpag_lfd_nr"),
                KeyWkop = _ErmittleWert<int>(datensatz, "wkop_key_wkop"),
                KeyWpag = _ErmittleWert<int>(datensatz, "wpag_key_wpag"),
            };

            return element;
        }

        /// <summary>
        /// Ergänzt das übergebene Sql-Statement um den Filter und den Sprache-Filter.
        /// </summary>
        /// <param name="sqlStatement">Das bis dahin gültige Sql-Statement.</param>
        /// <returns>Das Statement mit angehängtem Filter.</returns>
        protected override string _ErgaenzeStatementUmFilter(string sqlStatement)
        {
            // Kept in a field so _ErsetzePlatzhalter can edit it. Every call starts again from the
            // statement passed in.
            _SelectStatement = new StringBuilder(sqlStatement);

            //Hole den Filter für Aufträge.
            string whereFilterAufträge = _FilterWandler.WhereStatement.Replace("abes_key_fili", "bpag_key_fili");
            // The filter is written against abes columns. For example, "abes_key_fili = @FP3"
            // becomes "bpag_key_fili = @FP3" for the order part.
            _ErsetzePlatzhalter("<<PlatzhalterWhereAuftrag>>", whereFilterAufträge);

            // Hole den Filter für Wareneingänge ohne Strings auf Filter auf Auftragsnr bzw. Filter auf Auftrag_Lief.
            string whereFilterWareneingang = _EntferneAusFilter("bkop_Auftragsnr LIKE @FP1 ESCAPE '~' OR bkop_Auftrag_Lief LIKE @FP2 ESCAPE '~' OR ");

            // hole deb Filter für das Editdatum passend zu wpag.
            whereFilterWareneingang = whereFilterWareneingang.Replace("bpag_editdat", "wpag_editdat");

            // Hole den Filter für FilialeOrigin passend zu wpag.
            whereFilterWareneingang = whereFilterWareneingang.Replace("abes_key_fili", "wpag_key_fili");
            // Removing the order-number clause depends on the exact filter text, including @FP1,
            // @FP2 and the trailing " OR ". Any other wording leaves it in place. Both parts reuse
            // the same @FP parameters, so one parameter set serves the whole UNION.
            _ErsetzePlatzhalter("<<PlatzhalterWhereWareneingang>>", whereFilterWareneingang);

            // Placeholders still left here, because a part was not appended, are simply absent
            // from the text.
            return _SelectStatement.ToString();
        }

        /// <summary>
        /// Entfernt den übergebenen String aus dem WHERE-Filter.
        /// </summary>
        /// <param name="s">Der zu enfernende String.</param>
        /// <returns>Der bereinigte String.</returns>
        private string _EntferneAusFilter(string s)
        {
            // Case-sensitive replacement of every occurrence. No match returns the filter
            // unchanged.
            return _FilterWandler.WhereStatement.Replace(s, string.Empty);
        }

        /// <summary>
        /// Ersetzt den angegebenen Platzhalter durch einen übergebenen Filter.
        /// </summary>
        /// <param name="platzhalter">Platzhalter als String</param>
        /// <param name="filter">Filter als String</param>
        private void _ErsetzePlatzhalter(string platzhalter, string filter)
        {
            // An empty filter removes the placeholder, so no dangling AND remains after the
            // mandant condition.
            if (string.IsNullOrEmpty(filter))
            {
                _SelectStatement.Replace(platzhalter, string.Empty);
                return;
            }

            // The template already has a WHERE, so the filter is attached with AND. "bpag_key_fili
            // = @FP3" becomes "AND bpag_key_fili = @FP3".
            _SelectStatement.Replace(platzhalter, "AND " + filter);
        }

        #region nicht implementierte Funktionen aus 'DatenMapper'

        /// <summary>
        /// Definiert alle SqlStatements für die Allgemeinen Funktionen Insert, Update,
        /// Delete und Select für Einzeldaten und Collections. Wird im Konstruktor aufgerufen.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
        }

        #endregion
        #endregion // Methoden
    }
}

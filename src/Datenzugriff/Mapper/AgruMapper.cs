/*
 * Maps rows of the dbo.agru table to GD.Agru objects and back, building on the generic DatenMapper
 * base. The base receives SQL text from the two _Definiere… overrides, and gets parameter arrays,
 * key checks, row conversion and validation from the other overrides. Beyond plain reading and
 * writing, the class holds statements for soft deletion and reactivation through agru_deldat and
 * agru_deleditor, for stepping through non-deleted articles by key, for checking and proposing
 * article numbers, and for listing used group prefixes and article numbers. Each custom query
 * method builds an IDataParameter array whose names match the placeholders of one statement field
 * and hands both to _FuehreSqlStatementAus. Several methods reset AktuelleFehlermeldungen before
 * running, and Speichere adjusts the element before delegating the save to the base.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using ElvoNex.Tools;
using GD = GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Data mapper for the agru table, typed on GD.Agru, that also fulfils IAgruMapper. All
    /// statement fields below are plain strings, and they stay null until
    /// _DefiniereZusaetzlicheSqlStatements assigns them.
    /// </summary>
    public class AgruMapper : DatenMapper<GD.Agru>, IAgruMapper
    {
        #region SQL-Statements

        /// <summary>
        /// Multi-statement batch that proposes the next free running number inside a template
        /// article number. ErmittleNaechsteFreieArtikelnummer uses it.
        /// </summary>
        string _SqlNaechsteFreieArtikelnummer;
        
        /// <summary>
        /// Query that returns rows with a given mandant and article number.
        /// IstDieArtikelnummerEindeutig treats an empty result as unique.
        /// </summary>
        string _SqlIstDieArtikelnummerEindeutig;

        /// <summary>
        /// Query for the article number of the non-deleted row with the highest agru_key_agru.
        /// HoleLetzteArtikelnummer uses it.
        /// </summary>
        string _SqlSelectLetzterNichtGeloeschterArtikel;

        /// <summary>
        /// Update that soft-deletes one row by writing the deletion editor and timestamp.
        /// </summary>
        string _SqlSetzeLoeschkennzeichen;

        /// <summary>
        /// Query for the first non-deleted row whose key is greater than a given key.
        /// </summary>
        string _SqlSelectNaechstenArtikelNachKeyAgru;

        /// <summary>
        /// Update that touches only the editor and edit timestamp of one row.
        /// </summary>
        string _SqlUpdateEditdat;

        /// <summary>
        /// Update that clears the soft-delete columns of one row and records the editor.
        /// </summary>
        string _SqlAktiviereArtikel;

        /// <summary>
        /// Format template with a {0} placeholder for the prefix length. It returns distinct
        /// leading parts of agru_warengrp.
        /// </summary>
        string _SqlSelectVerwendeteWarengruppen;

        /// <summary>
        /// Query for the distinct article numbers of a mandant.
        /// </summary>
        string _SqlSelectVerwendeteArtikelnummern;

        #endregion

        /// <summary>
        /// Ermöglicht das Definieren von SQL-Statements, welche nicht für alle 
        /// DAO gleichermaßen verwendbar sind.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list selects only the agru_mandant column of every row of the mandant, so
            // objects built from it carry little beyond the mandant.
            _SqlSelectKurzliste = "SELECT agru_mandant FROM dbo.agru WITH(NOLOCK) WHERE agru_mandant = @Mandant";

            // @lfdStart is the 1-based position and @lfdLaenge the width of the numeric segment.
            // Prefix and suffix are the characters before and after that segment. The batch
            // collects the distinct segment values of all agru rows sharing the template's prefix
            // and suffix. It takes the smallest value whose successor is absent, adds one and
            // zero-pads it to the width. Example: template "AB0005X", start 3, width 4, existing
            // segments 1, 2 and 4 → 2 has no 3 → "AB0003X". The template's own segment value plays
            // no part. CONVERT(INT, …) raises a SQL error if a matching segment is not numeric.
            _SqlNaechsteFreieArtikelnummer = @"
DECLARE @Neu INT

SELECT DISTINCT CONVERT(INT,SUBSTRING(agru_anr, @lfdStart, @lfdLaenge)) AS lfd 
  INTO #lfdnr
  FROM dbo.agru WITH(NOLOCK)  
 WHERE SUBSTRING(agru_anr, 1, @lfdStart - 1) = SUBSTRING(@AgruAnr, 1, @lfdStart - 1)
   AND SUBSTRING(agru_anr, @lfdStart + @lfdLaenge, (LEN(@AgruAnr) - @lfdStart + @lfdLaenge)) =  SUBSTRING(@AgruAnr, @lfdStart + @lfdLaenge, (LEN(@AgruAnr) - @lfdStart + @lfdLaenge))
 order by 1

SELECT @Neu = MIN(lfd)
 FROM #lfdnr L WHERE NOT EXISTS(SELECT lfd FROM #lfdnr M WHERE M.lfd = L.lfd + 1)
SELECT @Neu = ISNULL(@Neu , 0)

DROP TABLE #lfdnr

IF RIGHT(REPLICATE('0', 16) + RTRIM(LTRIM(CONVERT(CHAR(16), @Neu + 1))), @lfdLaenge) = 
	RIGHT(REPLICATE('0', 16) + RTRIM(LTRIM(CONVERT(CHAR(16), 0))), @lfdLaenge)
 SELECT SUBSTRING(@AgruAnr, 1, @lfdStart-1) + RIGHT(REPLICATE('~', 16), @lfdLaenge) 
  + SUBSTRING(@AgruAnr, @lfdStart + @lfdLaenge, (LEN(@AgruAnr) - @lfdStart + @lfdLaenge)) AS agru_anr
ELSE
 SELECT SUBSTRING(@AgruAnr, 1, @lfdStart-1) 
      + RIGHT(REPLICATE('0', 16) + RTRIM(LTRIM(CONVERT(CHAR(16), @Neu + 1))), @lfdLaenge) 
      + SUBSTRING(@AgruAnr, @lfdStart + @lfdLaenge, (LEN(@AgruAnr) - @lfdStart + @lfdLaenge)) AS agru_anr";

            // WITH(NOLOCK) reads without shared locks, so the answer can include or miss rows from
            // transactions that have not committed yet.
            _SqlIstDieArtikelnummerEindeutig = "SELECT agru_anr FROM dbo.agru WITH(NOLOCK) WHERE agru_mandant = @AgruMandant AND agru_anr = @AgruAnr";

            // Soft-deleted rows (agru_deldat set) are skipped. "Last" means highest agru_key_agru,
            // not latest date or highest article number.
            _SqlSelectLetzterNichtGeloeschterArtikel = @"SELECT TOP 1 agru_anr FROM dbo.agru  WITH(NOLOCK) WHERE agru_mandant = @Mandant AND agru_deldat IS NULL ORDER BY agru_key_agru DESC";

            // The row is kept and only marked. agru_editor is set to the same user as
            // agru_deleditor, and both timestamps come from the database server clock via
            // GETDATE().
            _SqlSetzeLoeschkennzeichen =                @"
UPDATE dbo.agru
   SET agru_deleditor = @AgruDeleditor,
       agru_deldat = GETDATE(),
       agru_editor = @AgruDeleditor,
       agru_editdat = GETDATE()       
 WHERE agru_mandant = @AgruMandant 
   AND agru_key_agru = @AgruKeyAgru";

            // Strictly greater than the given key and ordered ascending, so repeated calls with
            // the returned key walk forward through the non-deleted articles one at a time.
            _SqlSelectNaechstenArtikelNachKeyAgru = @"
SELECT TOP 1 * FROM dbo.agru WITH(NOLOCK) WHERE agru_mandant = @AgruMandant AND agru_deldat IS NULL AND agru_key_agru > @AgruKeyAgru ORDER BY agru_key_agru";

            // Unlike the generated _SqlUpdate, no other columns are written, and the timestamp is
            // taken from the server rather than from the element.
            _SqlUpdateEditdat = @"
UPDATE dbo.agru
   SET agru_editor = @AgruEditor,
       agru_editdat = GETDATE()
 WHERE agru_mandant = @AgruMandant 
   AND agru_key_agru = @AgruKeyAgru";

            // The editor arrives under the parameter name @AgruDeleditor but is written to
            // agru_editor, while agru_deleditor itself is reset to NULL.
            _SqlAktiviereArtikel = @"
UPDATE dbo.agru
   SET agru_deleditor = NULL,
       agru_deldat = NULL,
       agru_editor = @AgruDeleditor,
       agru_editdat = GETDATE()       
 WHERE agru_mandant = @AgruMandant 
   AND agru_key_agru = @AgruKeyAgru";

            // {0} is filled by string.Format in ErmittleVerwendeteWarengruppen before execution.
            // DISTINCT applies to the cut prefix, so "123" and "129" with two places both become
            // "12" and appear once.
            _SqlSelectVerwendeteWarengruppen = @"
SELECT  DISTINCT LEFT(agru_warengrp, {0}) AS agru_warengrp
FROM    dbo.agru WITH(NOLOCK)
WHERE   agru_mandant = @AgruMandant 
AND     agru_deldat IS NULL
ORDER BY agru_warengrp";

            // There is no agru_deldat condition, so soft-deleted articles are listed as well.
            _SqlSelectVerwendeteArtikelnummern = @"
SELECT  DISTINCT(agru_anr) AS agru_anr
FROM    dbo.agru WITH(NOLOCK)
WHERE   agru_mandant = @AgruMandant
";
        }

        /// <summary>
        /// Setzt das Löschkennzeichen in dem Artikelkopf.
        /// </summary>
        /// <param name="parameter">Ein Objekt der Klasse <see cref="GD.ServerParameter"/>.</param>
        /// <param name="keyAgru">Der key_agru.</param>
        public void SetzeLoeschkennzeichenFuer(GD.ServerParameter parameter, int keyAgru)
        {
            // A new error object replaces whatever the previous call left in
            // AktuelleFehlermeldungen before the update runs.
            AktuelleFehlermeldungen = new GD.FehlerObjekt();
            // The three names must match the placeholders of _SqlSetzeLoeschkennzeichen. The
            // editor from the server parameter becomes the deleting user.
            IDataParameter[] abfrageParameterListe = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@AgruMandant", parameter.Mandant),
                Abfragen.ErzeugeParameter("@AgruKeyAgru", keyAgru),
                Abfragen.ErzeugeParameter("@AgruDeleditor", parameter.Editor)
            };

            // The returned collection is ignored because the statement is an UPDATE.
            _FuehreSqlStatementAus(parameter, abfrageParameterListe, _SqlSetzeLoeschkennzeichen);
        }

        /// <summary>
        /// Ermittelt den Artikel mit dem nächsthöheren key_agru.
        /// </summary>
        /// <param name="parameter">Ein Objekt der Klasse <see cref="GD.ServerParameter"/>.</param>
        /// <param name="keyAgru">Der key_agru.</param>
        public GD.Agru ErmittleNaechstenArtikelFuer(GD.ServerParameter parameter, int keyAgru)
        {
            // Only mandant and key are needed. The deletion filter lives in the SQL text.
            IDataParameter[] abfrageParameterListe = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@AgruMandant", parameter.Mandant),
                Abfragen.ErzeugeParameter("@AgruKeyAgru", keyAgru)
            };
            
            // FirstOrDefault yields null when no non-deleted row with a higher key exists.
            // Example: for key 100 with rows 101 (deleted) and 105, the result is row 105.
            return _FuehreSqlStatementAus(parameter, abfrageParameterListe, _SqlSelectNaechstenArtikelNachKeyAgru).FirstOrDefault();
        }

        /// <summary>
        /// Ermittelt die Artikelnummer vom letzten Artikeln, welcher in der Datenbank vorhanden ist.
        /// </summary>
        /// <param name="serverParameter">Ein Objekt der Klasse <see cref="GD.ServerParameter"/>.</param>
        public string HoleLetzteArtikelnummer(GD.ServerParameter serverParameter)
        {
            // This statement uses @Mandant, not the @AgruMandant name used by most other
            // statements here, so the parameter name has to follow the SQL text.
            IDataParameter[] abfrageParameterListe = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)
            };

            // TOP 1 in the SQL makes at most one row come back. FirstOrDefault turns an empty
            // result into null.
            var artikel = _FuehreSqlStatementAus(serverParameter, abfrageParameterListe, _SqlSelectLetzterNichtGeloeschterArtikel).FirstOrDefault();

            // This case occurs when the mandant has no non-deleted article.
            if (artikel == null)
            {
                // The empty case is written to the log at error level under the current user id
                // before falling back.
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, "Es wurde kein Artikel gefunden.", serverParameter.UserId, "IPOS", null);
                // Callers get an empty string instead of null when no article exists.
                return string.Empty;
            }

            return artikel.agru_anr;
        }

        /// <summary>
        /// Prüft, ob die übergebene Artikelnummer noch nicht existiert.
        /// </summary>
        /// <param name="serverParameter">Ein Objekt der Klasse <see cref="GD.ServerParameter"/>.</param>
        /// <param name="artikelnummer">Ein <see cref="string"/> mit der Artikelnummer.</param>
        public bool IstDieArtikelnummerEindeutig(GD.ServerParameter serverParameter, string artikelnummer)
        {
            // Null arguments are rejected here, before any parameter is created from them.
            _PruefeParameter(serverParameter, artikelnummer);
            IDataParameter[] abfrageParameterListe = _ErstelleParameterListeFuerEindeutigeArtikelnummer(serverParameter, artikelnummer);

            // The query returns matching rows, so any row at all means the number is already
            // taken.
            ObservableCollection<GD.Agru> agrus = _FuehreSqlStatementAus(serverParameter, abfrageParameterListe, _SqlIstDieArtikelnummerEindeutig);

            // Wenn ein Artikel mit der übergebenen Artikelnummer gefunden wurde, dann liefere false zurück, sonst true.
            return agrus == null || !(agrus.Count > 0);
        }

        /// <summary>
        /// Ermittelt die Warengruppen, welche verwendet werden. Dabei wird nach der übergebenen Anzahl von Stellen gesucht.
        /// </summary>
        /// <param name="serverParameter">Ein Objekt der Klasse <see cref="GD.ServerParameter"/>.</param>
        /// <param name="anzahlStellen">Eine Ganzzahl, welche die maximale Anzahl von Stellen der Warengruppe angibt.</param>
        public List<string> ErmittleVerwendeteWarengruppen(GD.ServerParameter serverParameter, int anzahlStellen)
        {
            // Values outside 0 to 3 throw here. This check is the only thing limiting the number
            // that string.Format puts into the SQL text, since it is not passed as a parameter.
            _PruefeParameter(serverParameter, anzahlStellen);
            IDataParameter[] abfrageParameterListe = _ErstelleParameterListeFuerVerwendeteWarengruppen(serverParameter);
            // Example: anzahlStellen 2 turns the select list into LEFT(agru_warengrp, 2).
            string sqlstatement = string.Format(_SqlSelectVerwendeteWarengruppen, anzahlStellen);

            // Each distinct prefix comes back as a GD.Agru whose agru_warengrp holds only the cut
            // value.
            ObservableCollection<GD.Agru> agrus = _FuehreSqlStatementAus(serverParameter, abfrageParameterListe, sqlstatement);

            // A null collection from the base passes through as null, while an empty one becomes
            // an empty list.
            if (agrus != null)
            {
                return agrus.Select(x => x.agru_warengrp).ToList();
            }

            return null;
        }

        /// <summary>
        /// Ermittelt die Artikelnummern, welche in der Datenbank auftreten.
        /// </summary>
        /// <param name="serverParameter">Ein Objekt der Klasse <see cref="GD.ServerParameter"/>.</param>
        public List<string> ErmittleVerwendeteArtikelnummern(GD.ServerParameter serverParameter)
        {
            // Only the server parameter needs checking, because this query takes no other input.
            _PruefeParameter(serverParameter);
            IDataParameter[] abfrageParameterListe = _ErstelleParameterListeFuerVerwendeteArtikelnummern(serverParameter);
            // The statement has no placeholder, so it is used as it stands.
            string sqlstatement = _SqlSelectVerwendeteArtikelnummern;

            // Each returned element carries a single distinct agru_anr.
            ObservableCollection<GD.Agru> agrus = _FuehreSqlStatementAus(serverParameter, abfrageParameterListe, sqlstatement);

            if (agrus != null)
            {
                // Projects the elements to their article numbers. Order follows what the database
                // returns, since the query has no ORDER BY.
                return agrus.Select(x => x.agru_anr).ToList();
            }

            return null;
        }

        /// <summary>
        /// Ermittelt die nächste freie verwendbare Artikelnummer.
        /// </summary>
        public string ErmittleNaechsteFreieArtikelnummer(GD.ServerParameter serverParameter, string artikelnummer, int startindex, int laenge)
        {
            // The article number is the template for the batch, and only its prefix and suffix
            // around the segment matter. When the incremented value no longer fits the width, the
            // segment comes back filled with '~' characters. Example: width 3 with existing values
            // up to 999 → 1000 → the last three digits "000" equal the zero pattern → "~~~".
            _PruefeParameter(serverParameter, artikelnummer);

            // @AgruMandant is sent together with the template, start and width. The start index is
            // the 1-based position that SQL SUBSTRING expects.
            IDataParameter[] abfrageParameterListe = _ErstelleParameterListeFuerNaechsteFreieArtikelnummer(serverParameter, artikelnummer, startindex, laenge);

            // Gaps below the first run of consecutive values are not reused. Example: existing
            // segments 2 and 3 → 3 has no 4 → result uses 4, not 1.
            ObservableCollection<GD.Agru> agrus = _FuehreSqlStatementAus(serverParameter, abfrageParameterListe, _SqlNaechsteFreieArtikelnummer);

            // The batch ends in one SELECT that returns a single agru_anr column, read here from
            // the first element.
            if (agrus != null && agrus.Count > 0)
            {
                return agrus[0].agru_anr;
            }

            // An empty string signals that the query produced no row.
            return string.Empty;
        }

        /// <summary>
        ///  Speichert ein Element in der Datenbank.
        /// </summary>
        /// <param name="parameter">Ein Objekt der Klasse <see cref="GD.ServerParameter"/>.</param>
        /// <param name="element">Ein Agru-Element.</param>
        public override void Speichere(GD.ServerParameter parameter, GD.Agru element)
        {
            // The null check must come first because the next step reads and writes properties of
            // the element.
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }

            // Prüfe die Lieferanten, die hier zugewiesen sind, ob der Hauptlieferant und der Grosshändler den gleichen Key haben.
            if (element.agru_key_lief == element.agru_key_lief_gh)
            {
                // Wenn die gleich sind, dann muß der agru_key_lief_gh auf 0 gesetzt werden, sonst flogen die im IPOS-Modul immer raus.
                element.agru_key_lief_gh = 0;
            }

            // The adjusted element, with its key_lief_gh possibly zeroed, is what the base class
            // saves. The change also stays visible on the caller's object.
            base.Speichere(parameter, element);
        }

        /// <summary>
        /// Prüft, ob die übergebenen Paramter null sind.
        /// </summary>
        /// <param name="serverParameter">Ein Objekt vom Typ <see cref="GD.ServerParameter"/>.</param>
        /// <param name="artikelnummer">Ein String mit der Artikelnummer.</param>
        /// <exception cref="ArgumentNullException">Wird geworfen, wenn die Parameter null sind.</exception>
        private static void _PruefeParameter(GD.ServerParameter serverParameter, string artikelnummer)
        {
            // Shared by IstDieArtikelnummerEindeutig and ErmittleNaechsteFreieArtikelnummer, which
            // both need a server parameter and an article number.
            if (serverParameter == null)
            {
                throw new ArgumentNullException(nameof(serverParameter));
            }

            if (artikelnummer == null)
            {
                throw new ArgumentNullException(nameof(artikelnummer));
            }
        }

        /// <summary>
        /// Prüft, ob die übergebenen Paramter null sind.
        /// </summary>
        /// <param name="serverParameter">Ein Objekt vom Typ <see cref="GD.ServerParameter"/>.</param>
        /// <param name="anzahlStellen">Eine Ganzzahl, welche angibt, wie viele Stellen der Warengruppe ermittelt werden sollen.</param>
        /// <exception cref="ArgumentNullException">Wird geworfen, wenn die Parameter null sind bzw. wenn die Stellen nicht im Bereich 0 bis 3 liegen.</exception>
        private static void _PruefeParameter(GD.ServerParameter serverParameter, int anzahlStellen)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException(nameof(serverParameter));
            }

            // Out-of-range values are reported with ArgumentNullException carrying the parameter
            // name, as the doc comment above states.
            if (anzahlStellen < 0 || anzahlStellen > 3)
            {
                throw new ArgumentNullException(nameof(anzahlStellen));
            }
        }

        /// <summary>
        /// Prüft, ob die übergebenen Paramter null sind.
        /// </summary>
        /// <param name="serverParameter">Ein Objekt vom Typ <see cref="GD.ServerParameter"/>.</param>
        /// <exception cref="ArgumentNullException">Wird geworfen, wenn die Parameter null sind.</exception>
        private static void _PruefeParameter(GD.ServerParameter serverParameter)
        {
            // Used by ErmittleVerwendeteArtikelnummern, which has no further input to check.
            if (serverParameter == null)
            {
                throw new ArgumentNullException(nameof(serverParameter));
            }
        }

        private IDataParameter[] _ErstelleParameterListeFuerNaechsteFreieArtikelnummer(GD.ServerParameter serverParameter, string artikelnummer, int startindex, int laenge)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@AgruMandant", serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@AgruAnr", artikelnummer),
                Abfragen.ErzeugeParameter("@lfdStart", startindex),
                Abfragen.ErzeugeParameter("@lfdLaenge", laenge)
            };
        }

        /// <summary>
        /// A single mandant parameter is enough, because the prefix length is formatted into the
        /// SQL text instead.
        /// </summary>
        private IDataParameter[] _ErstelleParameterListeFuerVerwendeteWarengruppen(GD.ServerParameter serverParameter)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@AgruMandant", serverParameter.Mandant)
            };
        }

        /// <summary>
        /// Same shape as the Warengruppen list, kept separate per statement.
        /// </summary>
        private IDataParameter[] _ErstelleParameterListeFuerVerwendeteArtikelnummern(GD.ServerParameter serverParameter)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@AgruMandant", serverParameter.Mandant)
            };
        }

        /// <summary>
        /// Mandant and article number together identify the rows that count as duplicates.
        /// </summary>
        private IDataParameter[] _ErstelleParameterListeFuerEindeutigeArtikelnummer(GD.ServerParameter serverParameter, string artikelnummer)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@AgruMandant", serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@AgruAnr", artikelnummer)
            };
        }

        /// <summary>
        /// Aktualisiert den Editor und das Editdatum.
        /// </summary>
        /// <param name="parameter">Ein Objekt der Klasse <see cref="GD.ServerParameter"/>.</param>
        /// <param name="keyAgru">Der key_agru.</param>
        public void AktualisiereEditdat(GD.ServerParameter parameter, int keyAgru)
        {
            // The error object is renewed here as in the other update helpers, so state from an
            // earlier call is dropped.
            AktuelleFehlermeldungen = new GD.FehlerObjekt();
            IDataParameter[] abfrageParameterListe = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@AgruMandant", parameter.Mandant),
                Abfragen.ErzeugeParameter("@AgruEditor", parameter.Editor),
                Abfragen.ErzeugeParameter("@AgruKeyAgru", keyAgru)
            };

            // Only editor and timestamp change. The statement leaves the deletion state alone.
            _FuehreSqlStatementAus(parameter, abfrageParameterListe, _SqlUpdateEditdat);
        }

        /// <summary>
        /// Hebt die Löschkennzeichnung im Artikelkopf auf und aktualisiert dabei den Editor und das Editdatum.
        /// </summary>
        /// <param name="serverParameter">Ein Objekt der Klasse <see cref="GD.ServerParameter"/>.</param>
        /// <param name="keyAgru">Der key_agru.</param>
        public GD.FehlerObjekt AktiviereFuer(GD.ServerParameter serverParameter, int keyAgru)
        {
            // The fresh error object is the one returned after the update, so callers see only
            // what this call produced.
            AktuelleFehlermeldungen = new GD.FehlerObjekt();
            // The editor goes under @AgruDeleditor because _SqlAktiviereArtikel reads it from that
            // name.
            IDataParameter[] abfrageParameterListe = new[]
            {
                    Abfragen.ErzeugeParameter("@AgruMandant", serverParameter.Mandant),
                    Abfragen.ErzeugeParameter("@AgruKeyAgru", keyAgru),
                    Abfragen.ErzeugeParameter("@AgruDeleditor", serverParameter.Editor)
            };

            // The UPDATE returns no rows, so the result is discarded.
            _FuehreSqlStatementAus(serverParameter, abfrageParameterListe, _SqlAktiviereArtikel);
            // Returns the instance held in AktuelleFehlermeldungen after the statement has run.
            return AktuelleFehlermeldungen;
        }

        #region generierte SQL-Statements ### Stand: 03.11.2016 10:33:11

        /// <summary>
        /// Definiert alle wichtige SQL-Statements des Objektes Agru.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Unlike the custom queries, these generated reads use no NOLOCK hint.
            _SqlSelectAlle = "SELECT * FROM dbo.agru WHERE agru_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.agru WHERE agru_mandant = @AgruMandant   AND agru_key_agru = @AgruKeyAgru";

            // This is a physical delete of one row by mandant and key, in contrast to the soft
            // delete of _SqlSetzeLoeschkennzeichen.
            _SqlDelete = "DELETE FROM dbo.agru WHERE agru_mandant = @AgruMandant   AND agru_key_agru = @AgruKeyAgru";

            // Mandant and key appear only in the WHERE clause, so an update never moves a row to
            // another key. Every other column, including the deletion fields, is overwritten from
            // the element.
            _SqlUpdate = @" UPDATE dbo.agru    SET agru_anr = @AgruAnr,        agru_matchcode = @AgruMatchcode,        agru_bez = @AgruBez,        agru_set = @AgruSet,        agru_key_lief = @AgruKeyLief,        agru_key_lief_gh = @AgruKeyLiefGh,        agru_zis_lief = @AgruZisLief,        agru_erlebnis = @AgruErlebnis,        agru_warengrp = @AgruWarengrp,        agru_branche = @AgruBranche,        agru_limod = @AgruLimod,        agru_libez = @AgruLibez,        agru_liwarengrp = @AgruLiwarengrp,        agru_key_saison = @AgruKeySaison,        agru_saisbez = @AgruSaisbez,        agru_jzkz = @AgruJzkz,        agru_valuta = @AgruValuta,        agru_memo = @AgruMemo,        agru_eti_text1 = @AgruEtiText1,        agru_eti_text2 = @AgruEtiText2,        agru_vpe1 = @AgruVpe1,        agru_vpe2 = @AgruVpe2,        agru_vpe3 = @AgruVpe3,        agru_vpe4 = @AgruVpe4,        agru_vpe5 = @AgruVpe5,        agru_vpe6 = @AgruVpe6,        agru_artkz = @AgruArtkz,        agru_gg = @AgruGg,        agru_key_mwkz = @AgruKeyMwkz,        agru_gruppe = @AgruGruppe,        agru_aktimerkmal = @AgruAktimerkmal,        agru_risiko = @AgruRisiko,        agru_praemie = @AgruPraemie,        agru_praedat = @AgruPraedat,        agru_ursprungsland = @AgruUrsprungsland,        agru_bestart = @AgruBestart,        agru_zis_warengrp = @AgruZisWarengrp,        agru_prospekt = @AgruProspekt,        agru_aktion = @AgruAktion,        agru_modul = @AgruModul,        agru_import_nr = @AgruImportNr,        agru_editor = @AgruEditor,        agru_editdat = @AgruEditdat,        agru_Anlagedatum = @AgruAnlagedatum,        agru_key_herst = @AgruKeyHerst,        agru_deleditor = @AgruDeleditor,        agru_deldat = @AgruDeldat,        agru_fkat = @AgruFkat,        agru_ferl = @AgruFerl,        agru_fhpt = @AgruFhpt,        agru_funt = @AgruFunt,        agru_key_gebe = @AgruKeyGebe,        agru_ettyp = @AgruEttyp,        agru_Trademark = @AgruTrademark,        agru_Fedas = @AgruFedas,        agru_praemien_gruppe = @AgruPraemienGruppe,        agru_bestart_gh = @AgruBestartGh,        agru_orderprogramm = @AgruOrderprogramm,        agru_edi_artikel = @AgruEdiArtikel,        agru_schaufensterartikel = @AgruSchaufensterartikel,        agru_manueller_artikel = @AgruManuellerArtikel,        agru_key_lief_bevorzugt = @AgruKeyLiefBevorzugt WHERE agru_mandant = @AgruMandant   AND agru_key_agru = @AgruKeyAgru";

            // The key is inserted as supplied by the element, so agru_key_agru has to be set
            // before an insert.
            _SqlInsert = "INSERT dbo.agru (agru_mandant, agru_key_agru, agru_anr, agru_matchcode,   agru_bez, agru_set, agru_key_lief, agru_key_lief_gh,   agru_zis_lief, agru_erlebnis, agru_warengrp, agru_branche,   agru_limod, agru_libez, agru_liwarengrp, agru_key_saison,   agru_saisbez, agru_jzkz, agru_valuta, agru_memo,   agru_eti_text1, agru_eti_text2, agru_vpe1, agru_vpe2,   agru_vpe3, agru_vpe4, agru_vpe5, agru_vpe6,   agru_artkz, agru_gg, agru_key_mwkz, agru_gruppe,   agru_aktimerkmal, agru_risiko, agru_praemie, agru_praedat,   agru_ursprungsland, agru_bestart, agru_zis_warengrp, agru_prospekt,   agru_aktion, agru_modul, agru_import_nr, agru_editor,   agru_editdat, agru_Anlagedatum, agru_key_herst, agru_deleditor,   agru_deldat, agru_fkat, agru_ferl, agru_fhpt,   agru_funt, agru_key_gebe, agru_ettyp, agru_Trademark,   agru_Fedas, agru_praemien_gruppe, agru_bestart_gh, agru_orderprogramm,   agru_edi_artikel, agru_schaufensterartikel, agru_manueller_artikel,   agru_key_lief_bevorzugt) VALUES (@AgruMandant, @AgruKeyAgru, @AgruAnr, @AgruMatchcode,   @AgruBez, @AgruSet, @AgruKeyLief, @AgruKeyLiefGh,   @AgruZisLief, @AgruErlebnis, @AgruWarengrp, @AgruBranche,   @AgruLimod, @AgruLibez, @AgruLiwarengrp, @AgruKeySaison,   @AgruSaisbez, @AgruJzkz, @AgruValuta, @AgruMemo,   @AgruEtiText1, @AgruEtiText2, @AgruVpe1, @AgruVpe2,   @AgruVpe3, @AgruVpe4, @AgruVpe5, @AgruVpe6,   @AgruArtkz, @AgruGg, @AgruKeyMwkz, @AgruGruppe,   @AgruAktimerkmal, @AgruRisiko, @AgruPraemie, @AgruPraedat,   @AgruUrsprungsland, @AgruBestart, @AgruZisWarengrp, @AgruProspekt,   @AgruAktion, @AgruModul, @AgruImportNr, @AgruEditor,   @AgruEditdat, @AgruAnlagedatum, @AgruKeyHerst, @AgruDeleditor,   @AgruDeldat, @AgruFkat, @AgruFerl, @AgruFhpt,   @AgruFunt, @AgruKeyGebe, @AgruEttyp, @AgruTrademark,   @AgruFedas, @AgruPraemienGruppe, @AgruBestartGh, @AgruOrderprogramm,   @AgruEdiArtikel, @AgruSchaufensterartikel, @AgruManuellerArtikel,   @AgruKeyLiefBevorzugt)";

            // Removes every row of one mandant through the @Mandant name, not @AgruMandant.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.agru WHERE agru_mandant = @Mandant";
        }

        /// <summary>
        /// Prüft, ob die Schlüsselfelder der Entity gültig sind.
        /// </summary>
        /// <exception cref="ArgumentException">Diese Exception wird geworfen, wenn die Implementierung festlegt, das die Schlüsselfelder der Entity ungültig sind.</exception>
        protected override void _PruefeSchluesselFelder(GD.Agru element)
        {
            // agru_mandant is read as a byte, so this test only rejects mandant 0.
            if (element.agru_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erstellt eine Instanz von einem abgeleiteten Typen von <see cref="GD.Agru"/> aus einem <see cref="IDataRecord"/>.
        /// </summary>
        /// <param name="datensatz">Ein Objekt vom Typen <see cref="IDataRecord"/>.</param>
        /// <returns>Eine Instanz vom Typen T</returns>
        public override GD.Agru ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Every column of the SELECT * result is copied. Column names with capitals, such as
            // agru_Anlagedatum, must match the database spelling.
            GD.Agru element = new GD.Agru();

            // Nullable type arguments mark columns that may hold NULL, such as agru_deldat for
            // rows that are not deleted.
            element.agru_mandant = _ErmittleWert<byte>(datensatz, "agru_mandant");
            element.agru_key_agru = _ErmittleWert<int>(datensatz, "agru_key_agru");
            element.agru_anr = _ErmittleWert<string>(datensatz, "agru_anr");
            element.agru_matchcode = _ErmittleWert<int>(datensatz, "agru_matchcode");
            element.agru_bez = _ErmittleWert<string>(datensatz, "agru_bez");
            element.agru_set = _ErmittleWert<string>(datensatz, "agru_set");
            element.agru_key_lief = _ErmittleWert<int>(datensatz, "agru_key_lief");
            element.agru_key_lief_gh = _ErmittleWert<int>(datensatz, "agru_key_lief_gh");
            element.agru_zis_lief = _ErmittleWert<decimal?>(datensatz, "agru_zis_lief");
            element.agru_erlebnis = _ErmittleWert<string>(datensatz, "agru_erlebnis");
            element.agru_warengrp = _ErmittleWert<string>(datensatz, "agru_warengrp");
            element.agru_branche = _ErmittleWert<string>(datensatz, "agru_branche");
            element.agru_limod = _ErmittleWert<string>(datensatz, "agru_limod");
            element.agru_libez = _ErmittleWert<string>(datensatz, "agru_libez");
            element.agru_liwarengrp = _ErmittleWert<string>(datensatz, "agru_liwarengrp");
            element.agru_key_saison = _ErmittleWert<short>(datensatz, "agru_key_saison");
            element.agru_saisbez = _ErmittleWert<string>(datensatz, "agru_saisbez");
            element.agru_jzkz = _ErmittleWert<byte?>(datensatz, "agru_jzkz");
            element.agru_valuta = _ErmittleWert<int?>(datensatz, "agru_valuta");
            element.agru_memo = _ErmittleWert<string>(datensatz, "agru_memo");
            element.agru_eti_text1 = _ErmittleWert<string>(datensatz, "agru_eti_text1");
            element.agru_eti_text2 = _ErmittleWert<string>(datensatz, "agru_eti_text2");
            element.agru_vpe1 = _ErmittleWert<decimal?>(datensatz, "agru_vpe1");
            element.agru_vpe2 = _ErmittleWert<decimal?>(datensatz, "agru_vpe2");
            element.agru_vpe3 = _ErmittleWert<decimal?>(datensatz, "agru_vpe3");
            element.agru_vpe4 = _ErmittleWert<decimal?>(datensatz, "agru_vpe4");
            element.agru_vpe5 = _ErmittleWert<decimal?>(datensatz, "agru_vpe5");
            element.agru_vpe6 = _ErmittleWert<decimal?>(datensatz, "agru_vpe6");
            element.agru_artkz = _ErmittleWert<byte>(datensatz, "agru_artkz");
            element.agru_gg = _ErmittleWert<string>(datensatz, "agru_gg");
            element.agru_key_mwkz = _ErmittleWert<short>(datensatz, "agru_key_mwkz");
            element.agru_gruppe = _ErmittleWert<string>(datensatz, "agru_gruppe");
            element.agru_aktimerkmal = _ErmittleWert<string>(datensatz, "agru_aktimerkmal");
            element.agru_risiko = _ErmittleWert<string>(datensatz, "agru_risiko");
            element.agru_praemie = _ErmittleWert<string>(datensatz, "agru_praemie");
            element.agru_praedat = _ErmittleWert<DateTime?>(datensatz, "agru_praedat");
            element.agru_ursprungsland = _ErmittleWert<string>(datensatz, "agru_ursprungsland");
            element.agru_bestart = _ErmittleWert<byte?>(datensatz, "agru_bestart");
            element.agru_zis_warengrp = _ErmittleWert<string>(datensatz, "agru_zis_warengrp");
            element.agru_prospekt = _ErmittleWert<string>(datensatz, "agru_prospekt");
            element.agru_aktion = _ErmittleWert<string>(datensatz, "agru_aktion");
            element.agru_modul = _ErmittleWert<string>(datensatz, "agru_modul");
            element.agru_import_nr = _ErmittleWert<int?>(datensatz, "agru_import_nr");
            element.agru_editor = _ErmittleWert<short>(datensatz, "agru_editor");
            element.agru_editdat = _ErmittleWert<DateTime>(datensatz, "agru_editdat");
            element.agru_anlagedatum = _ErmittleWert<DateTime>(datensatz, "agru_Anlagedatum");
            element.agru_key_herst = _ErmittleWert<int>(datensatz, "agru_key_herst");
            element.agru_deleditor = _ErmittleWert<short?>(datensatz, "agru_deleditor");
            element.agru_deldat = _ErmittleWert<DateTime?>(datensatz, "agru_deldat");
            element.agru_fkat = _ErmittleWert<string>(datensatz, "agru_fkat");
            element.agru_ferl = _ErmittleWert<string>(datensatz, "agru_ferl");
            element.agru_fhpt = _ErmittleWert<string>(datensatz, "agru_fhpt");
            element.agru_funt = _ErmittleWert<string>(datensatz, "agru_funt");
            element.agru_key_gebe = _ErmittleWert<byte?>(datensatz, "agru_key_gebe");
            element.agru_ettyp = _ErmittleWert<string>(datensatz, "agru_ettyp");
            element.agru_trademark = _ErmittleWert<string>(datensatz, "agru_Trademark");
            element.agru_fedas = _ErmittleWert<string>(datensatz, "agru_Fedas");
            element.agru_praemien_gruppe = _ErmittleWert<string>(datensatz, "agru_praemien_gruppe");
            element.agru_bestart_gh = _ErmittleWert<byte>(datensatz, "agru_bestart_gh");
            element.agru_orderprogramm = _ErmittleWert<byte>(datensatz, "agru_orderprogramm");
            element.agru_edi_artikel = _ErmittleWert<bool>(datensatz, "agru_edi_artikel");
            element.agru_schaufensterartikel = _ErmittleWert<bool>(datensatz, "agru_schaufensterartikel");
            element.agru_manueller_artikel = _ErmittleWert<bool>(datensatz, "agru_manueller_artikel");
            element.agru_key_lief_bevorzugt = _ErmittleWert<int?>(datensatz, "agru_key_lief_bevorzugt");

            // Freshly loaded objects are marked unchanged, so they count as unmodified until
            // edited.
            element.Status = GD.ElementStatus.KeineAenderung;

            return element;
        }

        /// <summary>
        /// Erstellt Parameter für die Speicherung.
        /// </summary>
        /// <param name="element">Ein zu speicherndes <see cref="GD.Agru"/>-Element.</param>
        /// <returns>Ein Array von Datenbankparametern.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GD.Agru element)
        {
            // One array serves both _SqlInsert and _SqlUpdate, so every placeholder of either
            // statement must appear here with the same name.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@AgruMandant", element.agru_mandant),
                Abfragen.ErzeugeParameter("@AgruKeyAgru", element.agru_key_agru),
                Abfragen.ErzeugeParameter("@AgruAnr", element.agru_anr),
                Abfragen.ErzeugeParameter("@AgruMatchcode", element.agru_matchcode),
                Abfragen.ErzeugeParameter("@AgruBez", element.agru_bez),
                Abfragen.ErzeugeParameter("@AgruSet", element.agru_set),
                Abfragen.ErzeugeParameter("@AgruKeyLief", element.agru_key_lief),
                Abfragen.ErzeugeParameter("@AgruKeyLiefGh", element.agru_key_lief_gh),
                Abfragen.ErzeugeParameter("@AgruZisLief", element.agru_zis_lief),
                Abfragen.ErzeugeParameter("@AgruErlebnis", element.agru_erlebnis),
                Abfragen.ErzeugeParameter("@AgruWarengrp", element.agru_warengrp),
                Abfragen.ErzeugeParameter("@AgruBranche", element.agru_branche),
                Abfragen.ErzeugeParameter("@AgruLimod", element.agru_limod),
                Abfragen.ErzeugeParameter("@AgruLibez", element.agru_libez),
                Abfragen.ErzeugeParameter("@AgruLiwarengrp", element.agru_liwarengrp),
                Abfragen.ErzeugeParameter("@AgruKeySaison", element.agru_key_saison),
                Abfragen.ErzeugeParameter("@AgruSaisbez", element.agru_saisbez),
                Abfragen.ErzeugeParameter("@AgruJzkz", element.agru_jzkz),
                Abfragen.ErzeugeParameter("@AgruValuta", element.agru_valuta),
                Abfragen.ErzeugeParameter("@AgruMemo", element.agru_memo),
                Abfragen.ErzeugeParameter("@AgruEtiText1", element.agru_eti_text1),
                Abfragen.ErzeugeParameter("@AgruEtiText2", element.agru_eti_text2),
                Abfragen.ErzeugeParameter("@AgruVpe1", element.agru_vpe1),
                Abfragen.ErzeugeParameter("@AgruVpe2", element.agru_vpe2),
                Abfragen.ErzeugeParameter("@AgruVpe3", element.agru_vpe3),
                Abfragen.ErzeugeParameter("@AgruVpe4", element.agru_vpe4),
                Abfragen.ErzeugeParameter("@AgruVpe5", element.agru_vpe5),
                Abfragen.ErzeugeParameter("@AgruVpe6", element.agru_vpe6),
                Abfragen.ErzeugeParameter("@AgruArtkz", element.agru_artkz),
                Abfragen.ErzeugeParameter("@AgruGg", element.agru_gg),
                Abfragen.ErzeugeParameter("@AgruKeyMwkz", element.agru_key_mwkz),
                Abfragen.ErzeugeParameter("@AgruGruppe", element.agru_gruppe),
                Abfragen.ErzeugeParameter("@AgruAktimerkmal", element.agru_aktimerkmal),
                Abfragen.ErzeugeParameter("@AgruRisiko", element.agru_risiko),
                Abfragen.ErzeugeParameter("@AgruPraemie", element.agru_praemie),
                Abfragen.ErzeugeParameter("@AgruPraedat", element.agru_praedat),
                Abfragen.ErzeugeParameter("@AgruUrsprungsland", element.agru_ursprungsland),
                Abfragen.ErzeugeParameter("@AgruBestart", element.agru_bestart),
                Abfragen.ErzeugeParameter("@AgruZisWarengrp", element.agru_zis_warengrp),
                Abfragen.ErzeugeParameter("@AgruProspekt", element.agru_prospekt),
                Abfragen.ErzeugeParameter("@AgruAktion", element.agru_aktion),
                Abfragen.ErzeugeParameter("@AgruModul", element.agru_modul),
                Abfragen.ErzeugeParameter("@AgruImportNr", element.agru_import_nr),
                Abfragen.ErzeugeParameter("@AgruEditor", element.agru_editor),
                Abfragen.ErzeugeParameter("@AgruEditdat", element.agru_editdat),
                Abfragen.ErzeugeParameter("@AgruAnlagedatum", element.agru_anlagedatum),
                Abfragen.ErzeugeParameter("@AgruKeyHerst", element.agru_key_herst),
                Abfragen.ErzeugeParameter("@AgruDeleditor", element.agru_deleditor),
                Abfragen.ErzeugeParameter("@AgruDeldat", element.agru_deldat),
                Abfragen.ErzeugeParameter("@AgruFkat", element.agru_fkat),
                Abfragen.ErzeugeParameter("@AgruFerl", element.agru_ferl),
                Abfragen.ErzeugeParameter("@AgruFhpt", element.agru_fhpt),
                Abfragen.ErzeugeParameter("@AgruFunt", element.agru_funt),
                Abfragen.ErzeugeParameter("@AgruKeyGebe", element.agru_key_gebe),
                Abfragen.ErzeugeParameter("@AgruEttyp", element.agru_ettyp),
                Abfragen.ErzeugeParameter("@AgruTrademark", element.agru_trademark),
                Abfragen.ErzeugeParameter("@AgruFedas", element.agru_fedas),
                Abfragen.ErzeugeParameter("@AgruPraemienGruppe", element.agru_praemien_gruppe),
                Abfragen.ErzeugeParameter("@AgruBestartGh", element.agru_bestart_gh),
                Abfragen.ErzeugeParameter("@AgruOrderprogramm", element.agru_orderprogramm),
                Abfragen.ErzeugeParameter("@AgruEdiArtikel", element.agru_edi_artikel),
                Abfragen.ErzeugeParameter("@AgruSchaufensterartikel", element.agru_schaufensterartikel),
                Abfragen.ErzeugeParameter("@AgruManuellerArtikel", element.agru_manueller_artikel),
                Abfragen.ErzeugeParameter("@AgruKeyLiefBevorzugt", element.agru_key_lief_bevorzugt)
            };
        }
        /// <summary>
        /// Erstellt Parameter für die Löschung.
        /// </summary>
        /// <param name="element">Ein zu löschendes <see cref="GD.Agru"/>-Element.</param>
        /// <returns>Ein Array von Datenbankparametern.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GD.Agru element)
        {
            // Mandant and key are exactly the two placeholders of _SqlDelete.
            return new IDataParameter[]
            { 
                Abfragen.ErzeugeParameter("@AgruMandant", element.agru_mandant),
                Abfragen.ErzeugeParameter("@AgruKeyAgru", element.agru_key_agru),
            };
        }

        /// <summary>
        /// Setzt <see cref="IOperationsStatus.AktuelleFehlermeldungen"/>.
        /// </summary>
        /// <param name="element">Ein <see cref="GD.Agru"/>-Element</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(GD.Agru element)
        {
            // Validation is delegated to a new GD.AgruPruefung, and its result replaces the
            // current error object.
            AktuelleFehlermeldungen = new GD.AgruPruefung().Pruefe(element);
        }
        #endregion
    }
}

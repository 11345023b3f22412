/*
 * Loads, inserts, updates and deletes ftext rows for a client. Each row is keyed by four text
 * fields (ftext_funt, ftext_fhpt, ftext_ferl, ftext_fkat) plus ftext_mandant. The SQL text is set
 * in the two _Definiere hooks, and the parameter-list methods supply values whose names must match
 * the @ placeholders in those statements. ErzeugeDatenObjektAus builds the records read back and
 * marks them Geaendert. _PruefeSchluesselFelder rejects incomplete keys, and
 * _SetzeAktuelleFehlermeldungenFuer hands validation to FtextPruefung.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FtextMapper : DatenMapper<Ftext>, IFtextMapper
    {
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Returns only the client column, one row for each matching ftext row.
            this._SqlSelectKurzliste = "SELECT ftext_mandant FROM dbo.ftext WHERE ftext_mandant = @Mandant";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            this._SqlSelectAlle = @"SELECT * FROM dbo.ftext WHERE ftext_mandant = @Mandant";

            // Matches on the full five-part key and uses the same parameter names as the deletion
            // list.
            this._SqlSelectEinen = @"SELECT * FROM dbo.ftext WHERE ftext_funt = @FtextFunt 
  AND ftext_fhpt = @FtextFhpt 
  AND ftext_ferl = @FtextFerl 
  AND ftext_fkat = @FtextFkat 
  AND ftext_mandant = @FtextMandant";

            this._SqlDelete = @"DELETE FROM dbo.ftext
 WHERE ftext_funt = @FtextFunt 
   AND ftext_fhpt = @FtextFhpt 
   AND ftext_ferl = @FtextFerl 
   AND ftext_fkat = @FtextFkat 
   AND ftext_mandant = @FtextMandant";

            // Changes only the description and the editor fields. The five key columns stay in the
            // WHERE clause, so an update can't change a key.
            this._SqlUpdate = @" UPDATE dbo.ftext
   SET ftext_Bez = @FtextBez,
       ftext_Editor = @FtextEditor,
       ftext_Editdat = @FtextEditdat
 WHERE ftext_funt = @FtextFunt 
   AND ftext_fhpt = @FtextFhpt 
   AND ftext_ferl = @FtextFerl 
   AND ftext_fkat = @FtextFkat 
   AND ftext_mandant = @FtextMandant";

            this._SqlInsert = @"INSERT dbo.ftext (ftext_funt, ftext_fhpt, ftext_ferl, ftext_fkat,
  ftext_mandant, ftext_Bez, ftext_Editor, ftext_Editdat)
VALUES (@FtextFunt, @FtextFhpt, @FtextFerl, @FtextFkat,
  @FtextMandant, @FtextBez, @FtextEditor, @FtextEditdat)";

            // Removes every ftext row of the client given in @Mandant, whatever the other key
            // parts are.
            this._SqlDeleteFuerFilter = "DELETE FROM dbo.ftext WHERE ftext_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Ftext element)
        {
            // Throws if any key string is null, empty or only whitespace, or if the client number
            // is 0 or less. For example, ftext_fkat = " " fails even when the other fields are
            // set.
            if (String.IsNullOrWhiteSpace(element.ftext_funt)
                || String.IsNullOrWhiteSpace(element.ftext_fhpt)
                || String.IsNullOrWhiteSpace(element.ftext_ferl)
                || String.IsNullOrWhiteSpace(element.ftext_fkat)
                || element.ftext_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        #region IDatenMapper Members

        /// <summary>
        /// Column names are read as written in the SQL, for example ftext_Bez with a capital B.
        /// </summary>
        public override Ftext ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Ftext element = new Ftext();

            element.ftext_funt = _ErmittleWert<string>(datensatz, "ftext_funt");
            element.ftext_fhpt = _ErmittleWert<string>(datensatz, "ftext_fhpt");
            element.ftext_ferl = _ErmittleWert<string>(datensatz, "ftext_ferl");
            element.ftext_fkat = _ErmittleWert<string>(datensatz, "ftext_fkat");
            element.ftext_mandant = _ErmittleWert<Byte>(datensatz, "ftext_mandant");
            element.ftext_bez = _ErmittleWert<string>(datensatz, "ftext_Bez");
            element.ftext_editor = _ErmittleWert<Int16>(datensatz, "ftext_Editor");
            element.ftext_editdat = _ErmittleWert<DateTime>(datensatz, "ftext_Editdat");
            element.Status = ElementStatus.Geaendert;
            return element;
        }

        /// <summary>
        /// The same eight parameters serve _SqlInsert and _SqlUpdate, because both statements use
        /// all eight names.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Ftext element)
        {
            return new IDataParameter[] 
            {
                Abfragen.ErzeugeParameter("@FtextFunt", element.ftext_funt),
                Abfragen.ErzeugeParameter("@FtextFhpt", element.ftext_fhpt),
                Abfragen.ErzeugeParameter("@FtextFerl", element.ftext_ferl),
                Abfragen.ErzeugeParameter("@FtextFkat", element.ftext_fkat),
                Abfragen.ErzeugeParameter("@FtextMandant", element.ftext_mandant),
                Abfragen.ErzeugeParameter("@FtextBez", element.ftext_bez),
                Abfragen.ErzeugeParameter("@FtextEditor", element.ftext_editor),
                Abfragen.ErzeugeParameter("@FtextEditdat", element.ftext_editdat)
            };
        }

        /// <summary>
        /// Holds only the five key parameters, matching _SqlDelete and _SqlSelectEinen.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Ftext element)
        {
            return new IDataParameter[] 
            {
                Abfragen.ErzeugeParameter("@FtextFunt", element.ftext_funt),
                Abfragen.ErzeugeParameter("@FtextFhpt", element.ftext_fhpt),
                Abfragen.ErzeugeParameter("@FtextFerl", element.ftext_ferl),
                Abfragen.ErzeugeParameter("@FtextFkat", element.ftext_fkat),
                Abfragen.ErzeugeParameter("@FtextMandant", element.ftext_mandant)
            };
        }

        /// <summary>
        /// Replaces the message list on each call with a fresh result from FtextPruefung.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Ftext element)
        {
            this.AktuelleFehlermeldungen = new FtextPruefung().Pruefe(element);
        }

        #endregion
    }
}

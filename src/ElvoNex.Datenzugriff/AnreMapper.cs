/*
 * Maps rows of the dbo.anre table to Anre objects and back for one mandant at a time. It fills the
 * SQL templates the DatenMapper base class expects and builds the parameter arrays that go with
 * them. The column names passed to string.Format must line up with the aliases read in
 * ErzeugeDatenObjektAus. The parameter names in the INSERT, UPDATE and DELETE texts must line up
 * with those created in the two parameter-list methods. ErmittleSchluesselFuerAnrede adds a lookup
 * by short form: it splits a comma-separated list with _ZerlegeAnredeListe, binds each entry as
 * its own parameter, and patches the parameter names into a stored statement before running it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Text;
using ElvoNex.Datenzugriff.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AnreMapper: DatenMapper<GlobaleDefinitionen.Anre>, IAnreMapper
    {
        #region Members
        /// <summary>
        /// Column names of the three text columns. They are spliced into the SELECT texts and used
        /// again as the aliases ErzeugeDatenObjektAus reads, so a change here affects both sides.
        /// </summary>
        private const string _PlatzhalterAnreKurz = "anre_Kurz";
        private const string _PlatzhalterAnreKopf = "anre_Kopf";
        private const string _PlatzhalterAnreBrief = "anre_Brief";

        /// <summary>
        /// Parameter names for the three text values. The INSERT and UPDATE texts receive them
        /// through string.Format, and _ErstelleParameterListeFuerSpeicherung binds values under the
        /// same names.
        /// </summary>
        private const string _PlatzhalterParameterAnreKurz = "@AnreKurz";
        private const string _PlatzhalterParameterAnreKopf = "@AnreKopf";
        private const string _PlatzhalterParameterAnreBrief = "@AnreBrief";

        private const string _PlatzhalterTabelleAnre = "anre";

        /// <summary>
        /// Lookup template that still contains the token &lt;&lt;PlatzhalterAnRede&gt;&gt;. It is
        /// filled only once _DefiniereGenerierteSqlStatements has run. ErmittleSchluesselFuerAnrede
        /// replaces the token in a copy for each call, so the stored text keeps the token.
        /// </summary>
        protected string _SqlSelectSchluesselFuerDieAnrede;

        #endregion

        #region Protected Methodes
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Every statement is built from the same constants, so the generated SQL, the reader
            // and the parameter lists change together as long as only the constants are edited.
            _SqlSelectAlle = _DefiniereSqlSelectAlleStatement(_PlatzhalterAnreKurz, _PlatzhalterAnreKopf, _PlatzhalterAnreBrief, _PlatzhalterTabelleAnre);
            _SqlSelectEinen = _DefiniereSqlSelectEinenStatement(_PlatzhalterAnreKurz, _PlatzhalterAnreKopf, _PlatzhalterAnreBrief, _PlatzhalterTabelleAnre);
            _SqlUpdate = _DefiniereSqlUpdateStatement(_PlatzhalterTabelleAnre, _PlatzhalterParameterAnreKurz, _PlatzhalterParameterAnreKopf, _PlatzhalterParameterAnreBrief);
            _SqlInsert = _DefiniereSqlInsertStatement(_PlatzhalterTabelleAnre, _PlatzhalterParameterAnreKurz, _PlatzhalterParameterAnreKopf, _PlatzhalterParameterAnreBrief);
            _SqlDelete = _DefiniereSqlDeleteStatement(_PlatzhalterTabelleAnre);
            _SqlDeleteFuerFilter = _DefiniereSqlDeleteFuerFilterStatement(_PlatzhalterTabelleAnre);
            _SqlSelectSchluesselFuerDieAnrede = _DefiniereSqlSelectSchluesselFuerAnrede(_PlatzhalterAnreKurz, _PlatzhalterTabelleAnre);
        }

        protected string _DefiniereSqlDeleteFuerFilterStatement(string tabelleAnre)
        {
            // Removes every row of the mandant bound to @Mandant, not a single record. It uses a
            // different parameter name from the single-row statements.
            return string.Format(@"DELETE FROM dbo.{0} WHERE anre_mandant = @Mandant", tabelleAnre);
        }

        protected string _DefiniereSqlDeleteStatement(string tabelleAnre)
        {
            // Deletes one row by its two key columns; @AnreAnre and @AnreMandant are supplied by
            // _ErstelleParameterListeFuerLoeschung.
            return string.Format(
                @"DELETE FROM dbo.{0} WHERE anre_Anre = @AnreAnre   AND anre_mandant = @AnreMandant",
                tabelleAnre);
        }

        protected string _DefiniereSqlInsertStatement(
            string tabelleAnre,
            string parameterAnreKurz,
            string parameterAnreKopf,
            string parameterAnreBrief)
        {
            // The key anre_Anre is written from the @AnreAnre value on the element, so the caller
            // must set it before an insert.
            return string.Format(@"
INSERT dbo.{0} (anre_Anre, anre_mandant, anre_Kurz, anre_Kopf, anre_Brief, anre_editor, anre_Editdat, anre_importtyp)
VALUES (@AnreAnre, 
        @AnreMandant, 
        {1}, 
        {2},
        {3}, 
        @AnreEditor, 
        @AnreEditdat, 
        @AnreImporttyp)",
                tabelleAnre, parameterAnreKurz, parameterAnreKopf, parameterAnreBrief);
        }

        protected string _DefiniereSqlUpdateStatement(
            string tabelleAnre, 
            string parameterAnreKurz, 
            string parameterAnreKopf, 
            string parameterAnreBrief)
        {
            // The key columns appear only in the WHERE clause, so an update never moves a row to
            // another key. If no row has that key, nothing is updated.
            return string.Format(@"
UPDATE dbo.{0}
   SET anre_Kurz = {1},
       anre_Kopf = {2},
       anre_Brief = {3},
       anre_editor = @AnreEditor,
       anre_Editdat = @AnreEditdat,
       anre_importtyp = @AnreImporttyp
WHERE anre_Anre = @AnreAnre
  AND anre_mandant = @AnreMandant",
                tabelleAnre, parameterAnreKurz, parameterAnreKopf, parameterAnreBrief);
        }

        protected string _DefiniereSqlSelectEinenStatement(
            string anreKurz, 
            string anreKopf, 
            string anreBrief, 
            string tabelleAnre)
        {
            // Each spliced column is aliased back to the name ErzeugeDatenObjektAus reads; with
            // the current constants the alias equals the column name.
            return string.Format(@"
SELECT anre_Anre,
       anre_mandant,
       {0} AS anre_Kurz,
       {1} AS anre_Kopf,
       {2} AS anre_Brief,
       anre_editor,
       anre_Editdat,
       anre_importtyp
  FROM dbo.{3}
 WHERE anre_Anre = @AnreAnre
   AND anre_mandant = @AnreMandant",
                anreKurz, anreKopf, anreBrief, tabelleAnre);
        }

        protected string _DefiniereSqlSelectAlleStatement(
            string anreKurz,
            string anreKopf,
            string anreBrief,
            string tabelleAnre)
        {
            // Unlike the single-row select, this one filters only on @Mandant and returns every
            // form of address of that mandant.
            return string.Format(@"
SELECT anre_Anre,
       anre_mandant,
       {0} AS anre_Kurz,
       {1} AS anre_Kopf,
       {2} AS anre_Brief,
       anre_editor,
       anre_Editdat,
       anre_importtyp
  FROM dbo.{3}
 WHERE anre_mandant = @Mandant",
                anreKurz, anreKopf, anreBrief, tabelleAnre);
        }

        protected string _DefiniereSqlSelectSchluesselFuerAnrede(string anreKurz, string tabelleAnre)
        {
            // {0} is used twice, once in the select list and once before IN. The IN list is left
            // as a literal token because its length is known only per call, so the token must be
            // replaced before the text is executed.
            return string.Format(@"
SELECT anre_Anre,
       anre_mandant,
       {0} AS anre_Kurz
  FROM dbo.{1}
 WHERE anre_mandant = @Mandant AND {0} IN (<<PlatzhalterAnRede>>)", anreKurz, tabelleAnre);
        }
        #endregion

        #region Public Methodes

        public ObservableCollection<GlobaleDefinitionen.Anre> ErmittleSchluesselFuerAnrede(
            ServerParameter serverParameter, string anrede)
        {
            // @Mandant is added first, then one parameter for each parsed entry.
            var parameterListe = new List<IDataParameter>
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)
            };
            var platzhalter = new List<string>();
            foreach (var wert in _ZerlegeAnredeListe(anrede))
            {
                // Names are numbered by the count so far, which keeps them unique. For "Herr,
                // Frau" the names are @Anrede0 and @Anrede1, with the values Herr and Frau.
                string name = "@Anrede" + platzhalter.Count;
                platzhalter.Add(name);
                parameterListe.Add(Abfragen.ErzeugeParameter(name, wert));
            }
            // Null, empty or whitespace-only input parses to no entries. Returning an empty
            // collection here avoids running the statement with an empty IN list.
            if (platzhalter.Count == 0)
            {
                return new ObservableCollection<GlobaleDefinitionen.Anre>();
            }
            IDataParameter[] parameter = parameterListe.ToArray();
            // Only the generated names are spliced into the text; the entry values travel as
            // parameters. For two entries the token becomes "@Anrede0, @Anrede1".
            string sql = _SqlSelectSchluesselFuerDieAnrede.Replace("<<PlatzhalterAnRede>>", string.Join(", ", platzhalter));

            return _FuehreSqlStatementAus(serverParameter, parameter, sql);
        }

        /// <summary>
        /// Splits a comma-separated list in which each entry is either a bare word or a
        /// single-quoted string in SQL style, optionally prefixed with N. Traced: "N'O''Neil' , Dr
        /// " yields O'Neil and Dr.
        /// </summary>
        private static List<string> _ZerlegeAnredeListe(string anrede)
        {
            var werte = new List<string>();
            if (string.IsNullOrWhiteSpace(anrede))
            {
                return werte;
            }
            int i = 0;
            while (i < anrede.Length)
            {
                while (i < anrede.Length && char.IsWhiteSpace(anrede[i])) i++;
                // Whitespace after the last comma ends parsing, so a trailing comma adds no entry.
                if (i >= anrede.Length) break;
                // An N or n counts as a prefix only when a quote follows it directly; in "Nina" it
                // stays part of the value.
                if ((anrede[i] == 'N' || anrede[i] == 'n') && i + 1 < anrede.Length && anrede[i + 1] == '\'') i++;
                var wert = new StringBuilder();
                // A quoted entry keeps its inner spaces untrimmed and turns a doubled quote into
                // one quote. If the closing quote is missing, the rest of the input becomes the
                // value.
                if (anrede[i] == '\'')
                {
                    i++;
                    while (i < anrede.Length)
                    {
                        if (anrede[i] == '\'')
                        {
                            if (i + 1 < anrede.Length && anrede[i + 1] == '\'')
                            {
                                wert.Append('\'');
                                i += 2;
                                continue;
                            }
                            i++;
                            break;
                        }
                        wert.Append(anrede[i]);
                        i++;
                    }
                    while (i < anrede.Length && anrede[i] != ',') i++;
                    // Text between the closing quote and the next comma was skipped just above, so
                    // "'Herr' x, Frau" yields Herr and Frau.
                    werte.Add(wert.ToString());
                }
                else
                {
                    // A bare entry runs to the next comma and is trimmed. Two commas in a row
                    // therefore yield an empty-string entry, which is still bound and searched
                    // for.
                    while (i < anrede.Length && anrede[i] != ',')
                    {
                        wert.Append(anrede[i]);
                        i++;
                    }
                    werte.Add(wert.ToString().Trim());
                }
                // Steps over the comma that ended the entry, or past the end of the input.
                i++;
            }
            return werte;
        }

        protected override void _PruefeSchluesselFelder(Anre element)
        {
            // Only the mandant is checked; anre_anre is not validated here.
            if (element.anre_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        public override GlobaleDefinitionen.Anre ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new GlobaleDefinitionen.Anre();

            // Key and audit columns are read by their literal names, and the three text columns by
            // the constants the SELECT aliases use. The element is marked Aktuell because it was
            // just loaded.
            element.anre_anre = _ErmittleWert<decimal>(datensatz, "anre_Anre");
            element.anre_mandant = _ErmittleWert<byte>(datensatz, "anre_mandant");
            element.anre_kurz = _ErmittleWert<string>(datensatz, _PlatzhalterAnreKurz);
            element.anre_kopf = _ErmittleWert<string>(datensatz, _PlatzhalterAnreKopf);
            element.anre_brief = _ErmittleWert<string>(datensatz, _PlatzhalterAnreBrief);
            element.anre_editor = _ErmittleWert<short>(datensatz, "anre_editor");
            element.anre_editdat = _ErmittleWert<DateTime>(datensatz, "anre_Editdat");
            element.anre_importtyp = _ErmittleWert<byte?>(datensatz, "anre_importtyp");
            element.Status = ElementStatus.Aktuell;

            return element;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Anre element)
        {
            // Every parameter name used in the INSERT and UPDATE texts is created here, so both
            // statements can run with this one array.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@AnreAnre", element.anre_anre), 
                Abfragen.ErzeugeParameter("@AnreMandant", element.anre_mandant), 
                Abfragen.ErzeugeParameter(_PlatzhalterParameterAnreKurz, element.anre_kurz), 
                Abfragen.ErzeugeParameter(_PlatzhalterParameterAnreKopf, element.anre_kopf), 
                Abfragen.ErzeugeParameter(_PlatzhalterParameterAnreBrief, element.anre_brief), 
                Abfragen.ErzeugeParameter("@AnreEditor", element.anre_editor), 
                Abfragen.ErzeugeParameter("@AnreEditdat", element.anre_editdat), 
                Abfragen.ErzeugeParameter("@AnreImporttyp", element.anre_importtyp)
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Anre element)
        {
            // Only the two key values, matching the WHERE clause of _SqlDelete.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@AnreAnre", element.anre_anre), 
                Abfragen.ErzeugeParameter("@AnreMandant", element.anre_mandant)
            };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Anre element)
        {
            // The result of AnrePruefung for this element replaces the previous messages instead
            // of being added to them.
            AktuelleFehlermeldungen = new AnrePruefung().Pruefe(element);
        }
        #endregion Public Methodes

    }
}

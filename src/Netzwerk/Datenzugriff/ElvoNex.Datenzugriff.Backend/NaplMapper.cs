/*
 * Reads and writes dbo.napl rows of one mandant as Napl objects with fixed SQL, and the parameter
 * builders here must match its parameter names. A gap-searching query proposes the next free
 * numeric code. NaplPruefung validates records, and the key of an incomplete record is added to
 * the messages.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class NaplMapper : DatenMapper<Napl>, INaplMapper
    {
        /// <summary>
        /// Set in _DefiniereZusaetzlicheSqlStatements and executed by HoleNeuesKennzeichen.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        /// <summary>
        /// Hier werden alle SQL-Statements definiert, die nicht zur Standardimplementierung gehören
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = @"SELECT napl_mandant FROM dbo.napl WHERE napl_mandant = @Mandant";
            // Finds the lowest letter-free code below 999999 whose successor as text is unused for
            // this mandant, or 0 when none exists. Example: codes 7 and 8 give 8, so "9" is
            // proposed.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, napl_napl)), 0)     
  FROM dbo.napl
 WHERE napl_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', napl_napl) = 0  
   AND (PATINDEX('%[A-Za-z]%', napl_napl) > 0 OR CONVERT(INT, napl.napl_napl) < 999999)
   AND NOT EXISTS(SELECT napl_mandant from dbo.napl A WHERE A.napl_mandant = napl.napl_mandant AND A.napl_napl = CONVERT(VARCHAR(6), CONVERT(INT, napl.napl_napl) + 1))";
        }

        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            var parameterListe = new IDataParameter[] { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };
            // Unboxing is possible because ISNULL guarantees an INT even when no row matches.
            var neueNr = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameterListe);
            // The proposal is the found code plus one; 0 becomes "1" for a mandant without numeric
            // codes.
            neueNr++;
            return neueNr.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Napl element)
        {
            AktuelleFehlermeldungen = new NaplPruefung().Pruefe(element);
            // The key is recorded as text in the messages only for records in the Incomplete
            // state.
            if (element.Status == ElementStatus.Incomplete)
            {
                AktuelleFehlermeldungen.EingefuegterSchluessel = element.napl_key_napl.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        #region Private Members

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // @Mandant serves the mandant-wide statements. @NaplMandant and @NaplKeyNapl identify
            // single rows.
            _SqlSelectAlle = "SELECT * FROM dbo.napl " +
                             "WHERE napl_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.napl " +
                              "WHERE napl_mandant = @NaplMandant " +
                              "  AND napl_key_napl = @NaplKeyNapl";
            _SqlDelete = "DELETE FROM dbo.napl " +
                         "WHERE napl_mandant = @NaplMandant " +
                         "  AND napl_key_napl = @NaplKeyNapl";
            // Only the code, description and editor fields change; the key stays in the WHERE
            // clause.
            _SqlUpdate = " UPDATE dbo.napl" +
                         "    SET napl_napl = @NaplNapl," +
                         "        napl_bez = @NaplBez," +
                         "        napl_editor = @NaplEditor," +
                         "        napl_editdat = @NaplEditdat" +
                         " WHERE napl_mandant = @NaplMandant " +
                         "  AND napl_key_napl = @NaplKeyNapl";
            _SqlInsert = "INSERT dbo.napl " +
                         "(napl_mandant, napl_key_napl, napl_napl, napl_bez, " +
                         "  napl_editor, napl_editdat) " +
                         "VALUES " +
                         "(@NaplMandant, @NaplKeyNapl, @NaplNapl, @NaplBez, " +
                         "  @NaplEditor, @NaplEditdat)";
            _SqlDeleteFuerFilter = "DELETE FROM dbo.napl " +
                                   "WHERE napl_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Napl element)
        {
            if (element.napl_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// The columns are read by name from a SELECT * record, and the new object starts as
        /// Unchanged.
        /// </summary>
        public override Napl ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var napl = new Napl();
            napl.napl_mandant = _ErmittleWert<byte>(datensatz, "napl_mandant");
            napl.napl_key_napl = _ErmittleWert<int>(datensatz, "napl_key_napl");
            napl.napl_napl = _ErmittleWert<string>(datensatz, "napl_napl");
            napl.napl_bez = _ErmittleWert<string>(datensatz, "napl_bez");
            napl.napl_editor = _ErmittleWert<short>(datensatz, "napl_editor");
            napl.napl_editdat = _ErmittleWert<DateTime>(datensatz, "napl_editdat");
            napl.Status = ElementStatus.Unchanged;
            return napl;
        }

        /// <summary>
        /// One array holds all six names used by insert and update, so both statements can use it.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Napl element)
        {
            var parameterListe = new IDataParameter[6];
            parameterListe[0] = Abfragen.ErzeugeParameter("@NaplMandant", element.napl_mandant);
            parameterListe[1] = Abfragen.ErzeugeParameter("@NaplKeyNapl", element.napl_key_napl);
            parameterListe[2] = Abfragen.ErzeugeParameter("@NaplNapl", element.napl_napl);
            parameterListe[3] = Abfragen.ErzeugeParameter("@NaplBez", element.napl_bez);
            parameterListe[4] = Abfragen.ErzeugeParameter("@NaplEditor", element.napl_editor);
            parameterListe[5] = Abfragen.ErzeugeParameter("@NaplEditdat", element.napl_editdat);
            return parameterListe;
        }

        /// <summary>
        /// These two parameters identify a single row for delete and single select.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Napl element)
        {
            var parameterListe = new IDataParameter[2];
            parameterListe[0] = Abfragen.ErzeugeParameter("@NaplMandant", element.napl_mandant);
            parameterListe[1] = Abfragen.ErzeugeParameter("@NaplKeyNapl", element.napl_key_napl);
            return parameterListe;
        }

        #endregion Private Members
    }
}

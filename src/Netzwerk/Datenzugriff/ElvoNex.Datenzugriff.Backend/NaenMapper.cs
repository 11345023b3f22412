/*
 * Maps rows of dbo.naen for one mandant to Naen objects and back, using hand-written select,
 * insert, update and delete SQL. The two parameter-list builders must match that SQL's parameter
 * names. Beyond the standard operations, it proposes the next free numeric code with a query that
 * searches for gaps. Validation goes to NaenPruefung, and the record key is copied into the
 * messages for incomplete records.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class NaenMapper : DatenMapper<Naen>, INaenMapper
    {
        /// <summary>
        /// Holds the gap-search query. It is set in _DefiniereZusaetzlicheSqlStatements and read
        /// only by HoleNeuesKennzeichen.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        /// <summary>
        /// Hier werden alle SQL-Statements definiert, die nicht zur Standardimplementierung gehören
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = @"SELECT naen_mandant FROM dbo.naen WHERE naen_mandant = @Mandant";
            // Returns the smallest purely non-letter code below 999999 whose successor, as text,
            // is not yet used by the same mandant. ISNULL turns "no such row" into 0. Example:
            // codes 2, 3, 5 give candidates 3 and 5, MIN is 3, and the caller proposes 4. Code 1
            // is not proposed because 0 is not a stored code.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, naen_naen)), 0)     
  FROM dbo.naen
 WHERE naen_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', naen_naen) = 0  
   AND (PATINDEX('%[A-Za-z]%', naen_naen) > 0 OR CONVERT(INT, naen.naen_naen) < 999999)
   AND NOT EXISTS(SELECT naen_mandant FROM dbo.naen A WHERE A.naen_mandant = naen.naen_mandant AND A.naen_naen = CONVERT(VARCHAR(6), CONVERT(INT, naen.naen_naen) + 1))";
        }

        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            var parameterListe = new IDataParameter[] { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };
            // The cast unboxes the scalar. It relies on ISNULL in the query always yielding an
            // INT, so an empty table gives 0 instead of DBNull.
            var neueNr = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameterListe);
            // Next number after the found code; with no numeric codes, 0 becomes "1". The
            // invariant culture keeps the text free of digit grouping.
            neueNr++;
            return neueNr.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Naen element)
        {
            AktuelleFehlermeldungen = new NaenPruefung().Pruefe(element);
            // For an incomplete record, the key is added to the messages as text so the caller can
            // tell which record they refer to.
            if (element.Status == ElementStatus.Incomplete)
            {
                AktuelleFehlermeldungen.EingefuegterSchluessel = element.naen_key_naen.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        #region Private Members

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The select-all and filtered delete use @Mandant. The single-row statements use
            // @NaenMandant and @NaenKeyNaen, which the parameter builders supply.
            _SqlSelectAlle = "SELECT * FROM dbo.naen " +
                             "WHERE naen_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.naen " +
                              "WHERE naen_mandant = @NaenMandant " +
                              "  AND naen_key_naen = @NaenKeyNaen";
            _SqlDelete = "DELETE FROM dbo.naen " +
                         "WHERE naen_mandant = @NaenMandant " +
                         "  AND naen_key_naen = @NaenKeyNaen";
            // The update rewrites the code, description and editor fields but never the key
            // columns, which only identify the row.
            _SqlUpdate = " UPDATE dbo.naen" +
                         "    SET naen_naen = @NaenNaen," +
                         "        naen_bez = @NaenBez," +
                         "        naen_editor = @NaenEditor," +
                         "        naen_editdat = @NaenEditdat" +
                         " WHERE naen_mandant = @NaenMandant " +
                         "  AND naen_key_naen = @NaenKeyNaen";
            _SqlInsert = "INSERT dbo.naen " +
                         "(naen_mandant, naen_key_naen, naen_naen, naen_bez, " +
                         "  naen_editor, naen_editdat) " +
                         "VALUES " +
                         "(@NaenMandant, @NaenKeyNaen, @NaenNaen, @NaenBez, " +
                         "  @NaenEditor, @NaenEditdat)";
            _SqlDeleteFuerFilter = "DELETE FROM dbo.naen " +
                                   "WHERE naen_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Naen element)
        {
            if (element.naen_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Builds one object from a record of SELECT *, so the column names read here must exist in
        /// dbo.naen. The status is set to Unchanged after the fields are filled.
        /// </summary>
        public override Naen ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var naen = new Naen();
            naen.naen_mandant = _ErmittleWert<byte>(datensatz, "naen_mandant");
            naen.naen_key_naen = _ErmittleWert<int>(datensatz, "naen_key_naen");
            naen.naen_naen = _ErmittleWert<string>(datensatz, "naen_naen");
            naen.naen_bez = _ErmittleWert<string>(datensatz, "naen_bez");
            naen.naen_editor = _ErmittleWert<short>(datensatz, "naen_editor");
            naen.naen_editdat = _ErmittleWert<DateTime>(datensatz, "naen_editdat");
            naen.Status = ElementStatus.Unchanged;
            return naen;
        }

        /// <summary>
        /// Six parameters, in any order, covering every name used by _SqlInsert and _SqlUpdate. The
        /// key is included because insert writes it and update filters by it.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Naen element)
        {
            var parameterListe = new IDataParameter[6];
            parameterListe[0] = Abfragen.ErzeugeParameter("@NaenMandant", element.naen_mandant);
            parameterListe[1] = Abfragen.ErzeugeParameter("@NaenKeyNaen", element.naen_key_naen);
            parameterListe[2] = Abfragen.ErzeugeParameter("@NaenNaen", element.naen_naen);
            parameterListe[3] = Abfragen.ErzeugeParameter("@NaenBez", element.naen_bez);
            parameterListe[4] = Abfragen.ErzeugeParameter("@NaenEditor", element.naen_editor);
            parameterListe[5] = Abfragen.ErzeugeParameter("@NaenEditdat", element.naen_editdat);
            return parameterListe;
        }

        /// <summary>
        /// Matches _SqlDelete and _SqlSelectEinen: mandant plus key identify one row.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Naen element)
        {
            var parameterListe = new IDataParameter[2];
            parameterListe[0] = Abfragen.ErzeugeParameter("@NaenMandant", element.naen_mandant);
            parameterListe[1] = Abfragen.ErzeugeParameter("@NaenKeyNaen", element.naen_key_naen);
            return parameterListe;
        }

        #endregion Private Members
    }
}

/*
 * Maps rows of dbo.lage to Lage objects and back, giving the DatenMapper base class the SQL texts,
 * the parameter lists, the key check and the validation step it works with. Rows are read through
 * ErzeugeDatenObjektAus. Saves and deletes bind values through the two parameter-list builders,
 * whose parameter names must match the placeholders in the insert, update and delete texts.
 * HoleNeuesKennzeichen proposes the next numeric lage_lagerplatz for the current Mandant: a
 * gap-finding query runs first, and one is then added in C#.
 */
using System;
using System.Data;
using System.Globalization;


using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class LageMapper : DatenMapper<Lage>, ILageMapper
    {
        /// <summary>
        /// Holds the query run by HoleNeuesKennzeichen. It is set in
        /// _DefiniereZusaetzlicheSqlStatements and stays null until that method has run.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // _SqlSelectAlle is assigned here and again in _DefiniereGenerierteSqlStatements.
            // Whichever of the two runs later decides which text is used; this one names the
            // columns and caps the result at 50000 rows.
            _SqlSelectAlle = @"SELECT TOP 50000 lage_mandant, lage_lagerplatz, lage_bez, lage_editor, lage_editdat
                               FROM dbo.lage
                               WHERE lage_mandant = @Mandant";

            // Takes the smallest key that holds no letters, is numerically below 999 and whose
            // successor, as text of at most three characters, is not taken for the same Mandant.
            // That is the number just before the first gap. ISNULL turns "no such row" into 0.
            // With keys 1, 2, 3 and 5 the candidates are 3 and 5, so the result is 3.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(bigint, lage_lagerplatz)), 0)     
  FROM dbo.lage   
 WHERE lage_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', lage_lagerplatz) = 0  
   AND (PATINDEX('%[A-Za-z]%', lage_lagerplatz) > 0 OR CONVERT(bigint, lage.lage_lagerplatz) < 999)
   AND NOT EXISTS(SELECT lage_mandant from dbo.lage A where A.lage_mandant = lage.lage_mandant AND A.lage_lagerplatz = CONVERT(VARCHAR(3), CONVERT(bigint, lage.lage_lagerplatz) + 1))
";
        }


        /// <summary>
        /// Turns the gap query's scalar into a proposed key. With keys 1, 2, 3 and 5 the query
        /// gives 3 and the method returns "4". With no numeric keys the query gives 0 and the
        /// method returns "1".
        /// </summary>
        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            IDataParameter[] parameter =
                {
                    Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)
                };

            // The query yields a bigint, so the value is passed on as text instead of being
            // unboxed as int.
            string neuesKennzeichen = Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameter, CommandType.Text).ToString();
            return _ErmittleNeueKennzeichenNummer(neuesKennzeichen);
        }

        /// <summary>
        /// Adds one to a numeric key given as text and returns it in invariant format, so "3"
        /// becomes "4". Null, the text "9999999999" and anything decimal.TryParse rejects give an
        /// empty string instead of a key.
        /// </summary>
        private string _ErmittleNeueKennzeichenNummer(string kennzeichen)
        {
            if ((kennzeichen == null) || (kennzeichen == "9999999999"))
            {
                return string.Empty;
            }

            decimal intKennzeichen;

            if (decimal.TryParse(kennzeichen, out intKennzeichen) == false)
            {
                return string.Empty;
            }

            intKennzeichen = intKennzeichen + 1;

            return intKennzeichen.ToString(CultureInfo.InvariantCulture);
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.lage WHERE lage_mandant = @Mandant";

            _SqlSelectEinen =
                @"SELECT * FROM dbo.lage WHERE lage_mandant = @LageMandant   AND lage_lagerplatz = @LageLagerplatz";

            _SqlDelete =
                @"DELETE FROM dbo.lage WHERE lage_mandant = @LageMandant   AND lage_lagerplatz = @LageLagerplatz";

            _SqlUpdate =
                @" UPDATE dbo.lage    SET lage_bez = @LageBez,        lage_editor = @LageEditor,        lage_editdat = @LageEditdat WHERE lage_mandant = @LageMandant   AND lage_lagerplatz = @LageLagerplatz";

            _SqlInsert =
                @"INSERT dbo.lage (lage_mandant, lage_lagerplatz, lage_bez, lage_editor,   lage_editdat) VALUES (@LageMandant, @LageLagerplatz, @LageBez, @LageEditor,   @LageEditdat)";
        }

        /// <summary>
        /// Throws ArgumentException, without a message, when lage_mandant is zero or below or when
        /// lage_lagerplatz is null, empty or whitespace.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Lage element)
        {
            if ((element.lage_mandant <= 0) || (string.IsNullOrWhiteSpace(element.lage_lagerplatz)))
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Fills each field through _ErmittleWert by column name, so the select statements must
        /// return these five columns. The object is marked Original only after every field has been
        /// set.
        /// </summary>
        public override Lage ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Lage element = new Lage();

            element.lage_mandant = _ErmittleWert<Byte>(datensatz, "lage_mandant");
            element.lage_lagerplatz = _ErmittleWert<string>(datensatz, "lage_lagerplatz");
            element.lage_bez = _ErmittleWert<string>(datensatz, "lage_bez");
            element.lage_editor = _ErmittleWert<Int16>(datensatz, "lage_editor");
            element.lage_editdat = _ErmittleWert<DateTime>(datensatz, "lage_editdat");

            element.Status = ElementStatus.Original;

            return element;
        }

        /// <summary>
        /// The same five values serve both insert and update. The update uses mandant and
        /// lagerplatz only in its WHERE clause, so it never changes the key.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Lage element)
        {
            IDataParameter[] listeParameter =
                {
                    Abfragen.ErzeugeParameter("@LageMandant", element.lage_mandant),
                    Abfragen.ErzeugeParameter("@LageLagerplatz", element.lage_lagerplatz),
                    Abfragen.ErzeugeParameter("@LageBez", element.lage_bez),
                    Abfragen.ErzeugeParameter("@LageEditor", element.lage_editor),
                    Abfragen.ErzeugeParameter("@LageEditdat", element.lage_editdat)
                };

            return listeParameter;
        }

        /// <summary>
        /// Binds only the two key columns, matching the WHERE clause of _SqlDelete.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Lage element)
        {
            IDataParameter[] listeParameter =
                {
                    Abfragen.ErzeugeParameter("@LageMandant", element.lage_mandant),
                    Abfragen.ErzeugeParameter("@LageLagerplatz", element.lage_lagerplatz)
                };

            return listeParameter;
        }

        /// <summary>
        /// Replaces AktuelleFehlermeldungen with the result of a fresh LagePruefung of the element.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Lage element)
        {
            AktuelleFehlermeldungen = new LagePruefung().Pruefe(element);
        }
    }
}

/*
 * Maps rows of the dbo.napr table to Napr objects and back, one client at a time. The two
 * _Definiere overrides fill the SQL texts: list and filter statements take @Mandant, while the
 * single-row statements take @NaprMandant and @NaprKeyNapr. The parameter-list methods supply the
 * values for those placeholders. ErzeugeDatenObjektAus turns each record read into a Napr, and
 * HoleNeuesKennzeichen proposes the next free numeric napr_napr code.
 */
using GlobaleDefinitionen;
using System;
using System.Data;
using System.Globalization;

namespace ElvoNex.Datenzugriff
{
    public class NaprMapper : DatenMapper<Napr>, INaprMapper
    {
        /// <summary>
        /// Only assigned in _DefiniereZusaetzlicheSqlStatements, so HoleNeuesKennzeichen needs that
        /// method to have run first.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        /// <summary>
        /// The code query keeps napr_napr values of the client that contain no letters and convert
        /// to an integer below 999999, and whose successor, compared as a string, is not yet used.
        /// It returns the smallest of them, or 0 if none qualifies.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = @"SELECT napr_mandant FROM dbo.napr WHERE napr_mandant = @Mandant";

            // Für sinnvolle Nummerierung des Datensatzes verwenden
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, napr_napr)), 0)     
  FROM dbo.napr
 WHERE napr_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', napr_napr) = 0  
   AND (PATINDEX('%[A-Za-z]%', napr_napr) > 0 OR CONVERT(INT, napr.napr_napr) < 999999)
   AND NOT EXISTS(SELECT napr_mandant FROM dbo.napr A WHERE A.napr_mandant = napr.napr_mandant AND A.napr_napr = CONVERT(VARCHAR(6), CONVERT(INT, napr.napr_napr) + 1))";
        }

        // Für sinnvolle Nummerierung können Sie diese Klasse verwenden
        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            IDataParameter[] QueryParameter = { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };

            // Adding one turns that number into its free successor. With codes 1, 2, 3 and 5 the
            // candidates are 3 and 5, MIN gives 3, and the result is "4". With no numeric codes
            // ISNULL gives 0, so the result is "1".
            int KennzeichenInt = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, QueryParameter, CommandType.Text);
            KennzeichenInt++;

            string Kennzeichen = KennzeichenInt.ToString(CultureInfo.InvariantCulture);
            return Kennzeichen;
        }


        // Fehlermeldung für Element setzen und speichern
        protected override void _SetzeAktuelleFehlermeldungenFuer(Napr element)
        {
            AktuelleFehlermeldungen = new NaprPruefung().Pruefe(element);

            // For new elements the key is stored as an invariant-culture string; for example, key
            // 42 gives "42".
            if (element.Status == ElementStatus.Neu)
            {
                AktuelleFehlermeldungen.EingefuegterSchluessel = element.napr_key_napr.ToString(CultureInfo.InvariantCulture);
            }
        }


        // Erstelle SQL Statements für jede Tabelle von Hand.
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Placeholder names must match the parameter-list methods below. The update leaves
            // client and key unchanged because they identify the row.
            _SqlSelectAlle = @"SELECT * FROM dbo.napr WHERE napr_mandant = @Mandant";
            _SqlSelectEinen = @"SELECT * FROM dbo.napr WHERE napr_mandant = @NaprMandant   AND napr_key_napr = @NaprKeyNapr";
            _SqlDelete = @"DELETE FROM dbo.napr WHERE napr_mandant = @NaprMandant   AND napr_key_napr = @NaprKeyNapr";
            _SqlUpdate = @" UPDATE dbo.napr    SET napr_napr = @NaprNapr,        napr_bez = @NaprBez,        napr_editor = @NaprEditor,        napr_editdat = @NaprEditdat WHERE napr_mandant = @NaprMandant   AND napr_key_napr = @NaprKeyNapr";
            // napr_key_napr comes from the element, not from the database.
            _SqlInsert = @"INSERT dbo.napr (napr_mandant, napr_key_napr, napr_napr, napr_bez,   napr_editor, napr_editdat) VALUES (@NaprMandant, @NaprKeyNapr, @NaprNapr, @NaprBez,   @NaprEditor, @NaprEditdat)";
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.napr WHERE napr_mandant = @Mandant";
        }

        // Erstelle ein neues Datenobjekt. 
        // _ErmittleWert ist in der Basisklasse definiert.

        protected override void _PruefeSchluesselFelder(Napr element)
        {
            // Rejects a client of zero or below with an ArgumentException that has no message; the
            // key is not checked here.
            if (element.napr_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Column names and read types must match what SELECT * returns. Status Vorhanden marks the
        /// object as loaded, unlike Neu, which _SetzeAktuelleFehlermeldungenFuer tests.
        /// </summary>
        public override Napr ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Napr element = new Napr();
            element.napr_mandant = _ErmittleWert<byte>(datensatz, "napr_mandant");
            element.napr_key_napr = _ErmittleWert<int>(datensatz, "napr_key_napr");
            element.napr_napr = _ErmittleWert<string>(datensatz, "napr_napr");
            element.napr_bez = _ErmittleWert<string>(datensatz, "napr_bez");
            element.napr_editor = _ErmittleWert<short>(datensatz, "napr_editor");
            element.napr_editdat = _ErmittleWert<DateTime>(datensatz, "napr_editdat");
            element.Status = ElementStatus.Vorhanden;

            return element;
        }
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Napr element)
        {
            // Insert and update each use all six names.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@NaprMandant", element.napr_mandant),
                Abfragen.ErzeugeParameter("@NaprKeyNapr", element.napr_key_napr),
                Abfragen.ErzeugeParameter("@NaprNapr", element.napr_napr),
                Abfragen.ErzeugeParameter("@NaprBez", element.napr_bez),
                Abfragen.ErzeugeParameter("@NaprEditor", element.napr_editor),
                Abfragen.ErzeugeParameter("@NaprEditdat", element.napr_editdat)
 
            };
        }
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Napr element)
        {
            // Client and key match the WHERE clause of _SqlDelete.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@NaprMandant", element.napr_mandant),
                Abfragen.ErzeugeParameter("@NaprKeyNapr", element.napr_key_napr)
            };
        }
    }
}

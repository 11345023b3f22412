/*
 * Maps rows of the okat table to Okat objects and back, one client at a time. The two _Definiere
 * overrides fill the SQL texts: list and filter statements take @Mandant, while the single-row
 * statements take @OkatMandant and @OkatKeyOkat. The parameter-list methods supply the values for
 * those placeholders. ErzeugeDatenObjektAus turns each record read into an Okat, and
 * HoleNeuesKennzeichen proposes the next free numeric okat_okat code.
 */
using GlobaleDefinitionen;
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace ElvoNex.Datenzugriff
{
    public class OkatMapper : DatenMapper<Okat>, IOkatMapper
    {
        /// <summary>
        /// Only assigned in _DefiniereZusaetzlicheSqlStatements, so HoleNeuesKennzeichen needs that
        /// method to have run first.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        /// <summary>
        /// The code query keeps okat_okat values of the client that contain no letters and convert
        /// to an integer below 999999, and whose successor, compared as a string, is not yet used.
        /// It returns the smallest of them, or 0 if none qualifies.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = @"SELECT okat_mandant FROM dbo.okat WHERE okat_mandant = @Mandant";

            // Für sinnvolle Nummerierung des Datensatzes verwenden
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, okat_okat)), 0)     
  FROM dbo.okat
 WHERE okat_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', okat_okat) = 0  
   AND (PATINDEX('%[A-Za-z]%', okat_okat) > 0 OR CONVERT(INT, okat.okat_okat) < 999999)
   AND NOT EXISTS(SELECT okat_mandant from dbo.okat A where A.okat_mandant = okat.okat_mandant AND A.okat_okat = CONVERT(VARCHAR(6), CONVERT(INT, okat.okat_okat) + 1))";
        }

        // Für sinnvolle Nummerierung können Sie diese Klasse verwenden
        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            IDataParameter[] QueryParameter = { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };

            // Adding one turns that number into its free successor. With codes 1, 3 and 4 the
            // candidates are 1 and 4, MIN gives 1, and the result is "2". With no numeric codes
            // ISNULL gives 0, so the result is "1".
            int KennzeichenInt = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, QueryParameter, CommandType.Text);
            KennzeichenInt++;

            string Kennzeichen = KennzeichenInt.ToString(CultureInfo.InvariantCulture);
            return Kennzeichen;
        }


        // Fehlermeldung für Element setzen und speichern
        protected override void _SetzeAktuelleFehlermeldungenFuer(Okat element)
        {
            AktuelleFehlermeldungen = new OkatPruefung().Pruefe(element);

            // For new elements the key is stored as an invariant-culture string; for example, key
            // 120 gives "120".
            if (element.Status == ElementStatus.Neu)
            {
                AktuelleFehlermeldungen.EingefuegterSchluessel = element.okat_key_okat.ToString(CultureInfo.InvariantCulture);
            }
        }


        // Erstelle SQL Statements für jede Tabelle von Hand.
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Placeholder names must match the parameter-list methods below. The update leaves
            // client and key unchanged because they identify the row.
            _SqlSelectAlle = @"SELECT * FROM dbo.okat WHERE okat_mandant = @Mandant";
            _SqlSelectEinen = @"SELECT * FROM okat WHERE okat_mandant = @OkatMandant   AND okat_key_okat = @OkatKeyOkat";
            _SqlDelete = @"DELETE FROM okat WHERE okat_mandant = @OkatMandant   AND okat_key_okat = @OkatKeyOkat";
            _SqlUpdate = @" UPDATE okat    SET okat_okat = @OkatOkat,        okat_bez = @OkatBez,        okat_editor = @OkatEditor,        okat_editdat = @OkatEditdat WHERE okat_mandant = @OkatMandant   AND okat_key_okat = @OkatKeyOkat";
            // okat_key_okat comes from the element, not from the database.
            _SqlInsert = @"INSERT okat (okat_mandant, okat_key_okat, okat_okat, okat_bez,   okat_editor, okat_editdat) VALUES (@OkatMandant, @OkatKeyOkat, @OkatOkat, @OkatBez,   @OkatEditor, @OkatEditdat)";
            _SqlDeleteFuerFilter = @"DELETE FROM okat WHERE okat_mandant = @Mandant";
        }

        // Erstelle ein neues Datenobjekt. 
        // _ErmittleWert ist in der Basisklasse definiert.

        protected override void _PruefeSchluesselFelder(Okat element)
        {
            // Rejects a client of zero or below with an ArgumentException that has no message; the
            // key is not checked here.
            if (element.okat_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Column names and read types must match what SELECT * returns. Status Vorhanden marks the
        /// object as loaded, unlike Neu, which _SetzeAktuelleFehlermeldungenFuer tests.
        /// </summary>
        public override Okat ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Okat element = new Okat();
            element.okat_mandant = _ErmittleWert<byte>(datensatz, "okat_mandant");
            element.okat_key_okat = _ErmittleWert<int>(datensatz, "okat_key_okat");
            element.okat_okat = _ErmittleWert<string>(datensatz, "okat_okat");
            element.okat_bez = _ErmittleWert<string>(datensatz, "okat_bez");
            element.okat_editor = _ErmittleWert<short>(datensatz, "okat_editor");
            element.okat_editdat = _ErmittleWert<DateTime>(datensatz, "okat_editdat");
            element.Status = ElementStatus.Vorhanden;

            return element;
        }
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Okat element)
        {
            // Insert and update each use all six names.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@OkatMandant", element.okat_mandant),
                Abfragen.ErzeugeParameter("@OkatKeyOkat", element.okat_key_okat),
                Abfragen.ErzeugeParameter("@OkatOkat", element.okat_okat),
                Abfragen.ErzeugeParameter("@OkatBez", element.okat_bez),
                Abfragen.ErzeugeParameter("@OkatEditor", element.okat_editor),
                Abfragen.ErzeugeParameter("@OkatEditdat", element.okat_editdat)
 
            };
        }
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Okat element)
        {
            // Client and key match the WHERE clause of _SqlDelete.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@OkatMandant", element.okat_mandant),
                Abfragen.ErzeugeParameter("@OkatKeyOkat", element.okat_key_okat)
            };
        }
    }
}

/*
 * Maps rows of the ofar table to Ofar objects and back, one client at a time. The two _Definiere
 * overrides fill the SQL texts: list and filter statements take @Mandant, while the single-row
 * statements take @OfarMandant and @OfarKeyOfar. The parameter-list methods supply the values for
 * those placeholders. ErzeugeDatenObjektAus turns each record read into an Ofar, and
 * HoleNeuesKennzeichen proposes the next free numeric ofar_ofar code.
 */
using GlobaleDefinitionen;
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace ElvoNex.Datenzugriff
{
    public class OfarMapper : DatenMapper<Ofar>, IOfarMapper
    {
        /// <summary>
        /// Only assigned in _DefiniereZusaetzlicheSqlStatements, so HoleNeuesKennzeichen needs that
        /// method to have run first.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        /// <summary>
        /// The code query keeps ofar_ofar values of the client that contain no letters and convert
        /// to an integer below 999999, and whose successor, compared as a string, is not yet used.
        /// It returns the smallest of them, or 0 if none qualifies.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = @"SELECT ofar_mandant FROM dbo.ofar WHERE ofar_mandant = @Mandant";

            // Für sinnvolle Nummerierung des Datensatzes verwenden
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, ofar_ofar)), 0)     
  FROM dbo.ofar
 WHERE ofar_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', ofar_ofar) = 0  
   AND (PATINDEX('%[A-Za-z]%', ofar_ofar) > 0 OR CONVERT(INT, ofar.ofar_ofar) < 999999)
   AND NOT EXISTS(SELECT ofar_mandant from dbo.ofar A where A.ofar_mandant = ofar.ofar_mandant AND A.ofar_ofar = CONVERT(VARCHAR(6), CONVERT(INT, ofar.ofar_ofar) + 1))";
        }

        // Für sinnvolle Nummerierung können Sie diese Klasse verwenden
        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            IDataParameter[] QueryParameter = { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };

            // Adding one turns that number into its free successor. With codes 10, 11 and 13 the
            // candidates are 11 and 13, MIN gives 11, and the result is "12". With no numeric
            // codes ISNULL gives 0, so the result is "1".
            int KennzeichenInt = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, QueryParameter, CommandType.Text);
            KennzeichenInt++;

            string Kennzeichen = KennzeichenInt.ToString(CultureInfo.InvariantCulture);
            return Kennzeichen;
        }


        // Fehlermeldung für Element setzen und speichern
        protected override void _SetzeAktuelleFehlermeldungenFuer(Ofar element)
        {
            AktuelleFehlermeldungen = new OfarPruefung().Pruefe(element);

            // For new elements the key is stored as an invariant-culture string; for example, key
            // 15 gives "15".
            if (element.Status == ElementStatus.Neu)
            {
                AktuelleFehlermeldungen.EingefuegterSchluessel = element.ofar_key_ofar.ToString(CultureInfo.InvariantCulture);
            }
        }


        // Erstelle SQL Statements für jede Tabelle von Hand.
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Placeholder names must match the parameter-list methods below. The update leaves
            // client and key unchanged because they identify the row.
            _SqlSelectAlle = @"SELECT * FROM dbo.ofar WHERE ofar_mandant = @Mandant";
            _SqlSelectEinen = @"SELECT * FROM ofar WHERE ofar_mandant = @OfarMandant   AND ofar_key_ofar = @OfarKeyOfar";
            _SqlDelete = @"DELETE FROM ofar WHERE ofar_mandant = @OfarMandant   AND ofar_key_ofar = @OfarKeyOfar";
            _SqlUpdate = @" UPDATE ofar    SET ofar_ofar = @OfarOfar,        ofar_bez = @OfarBez,        ofar_editor = @OfarEditor,        ofar_editdat = @OfarEditdat WHERE ofar_mandant = @OfarMandant   AND ofar_key_ofar = @OfarKeyOfar";
            // ofar_key_ofar comes from the element, not from the database.
            _SqlInsert = @"INSERT ofar (ofar_mandant, ofar_key_ofar, ofar_ofar, ofar_bez,   ofar_editor, ofar_editdat) VALUES (@OfarMandant, @OfarKeyOfar, @OfarOfar, @OfarBez,   @OfarEditor, @OfarEditdat)";
            _SqlDeleteFuerFilter = @"DELETE FROM ofar WHERE ofar_mandant = @Mandant";
        }

        // Erstelle ein neues Datenobjekt. 
        // _ErmittleWert ist in der Basisklasse definiert.

        protected override void _PruefeSchluesselFelder(Ofar element)
        {
            // Rejects a client of zero or below with an ArgumentException that has no message; the
            // key is not checked here.
            if (element.ofar_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Column names and read types must match what SELECT * returns. Status Vorhanden marks the
        /// object as loaded, unlike Neu, which _SetzeAktuelleFehlermeldungenFuer tests.
        /// </summary>
        public override Ofar ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Ofar element = new Ofar();
            element.ofar_mandant = _ErmittleWert<byte>(datensatz, "ofar_mandant");
            element.ofar_key_ofar = _ErmittleWert<int>(datensatz, "ofar_key_ofar");
            element.ofar_ofar = _ErmittleWert<string>(datensatz, "ofar_ofar");
            element.ofar_bez = _ErmittleWert<string>(datensatz, "ofar_bez");
            element.ofar_editor = _ErmittleWert<short>(datensatz, "ofar_editor");
            element.ofar_editdat = _ErmittleWert<DateTime>(datensatz, "ofar_editdat");
            element.Status = ElementStatus.Vorhanden;

            return element;
        }
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Ofar element)
        {
            // Insert and update each use all six names.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@OfarMandant", element.ofar_mandant),
                Abfragen.ErzeugeParameter("@OfarKeyOfar", element.ofar_key_ofar),
                Abfragen.ErzeugeParameter("@OfarOfar", element.ofar_ofar),
                Abfragen.ErzeugeParameter("@OfarBez", element.ofar_bez),
                Abfragen.ErzeugeParameter("@OfarEditor", element.ofar_editor),
                Abfragen.ErzeugeParameter("@OfarEditdat", element.ofar_editdat)
 
            };
        }
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Ofar element)
        {
            // Client and key match the WHERE clause of _SqlDelete.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@OfarMandant", element.ofar_mandant),
                Abfragen.ErzeugeParameter("@OfarKeyOfar", element.ofar_key_ofar)
            };
        }
    }
}

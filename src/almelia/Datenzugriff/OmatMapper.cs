/*
 * Maps rows of the omat table to Omat objects and back, one client at a time. The two _Definiere
 * overrides fill the SQL texts: list and filter statements take @Mandant, while the single-row
 * statements take @OmatMandant and @OmatKeyOmat. The parameter-list methods supply the values for
 * those placeholders. ErzeugeDatenObjektAus turns each record read into an Omat, and
 * HoleNeuesKennzeichen proposes the next free numeric omat_omat code.
 */
using GlobaleDefinitionen;
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace ElvoNex.Datenzugriff
{
    public class OmatMapper : DatenMapper<Omat>, IOmatMapper
    {
        /// <summary>
        /// Only assigned in _DefiniereZusaetzlicheSqlStatements, so HoleNeuesKennzeichen needs that
        /// method to have run first.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        /// <summary>
        /// The code query keeps omat_omat values of the client that contain no letters and convert
        /// to an integer below 999999, and whose successor, compared as a string, is not yet used.
        /// It returns the smallest of them, or 0 if none qualifies.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = @"SELECT omat_mandant FROM dbo.omat WHERE omat_mandant = @Mandant";

            // Für sinnvolle Nummerierung des Datensatzes verwenden
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, omat_omat)), 0)     
  FROM dbo.omat
 WHERE omat_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', omat_omat) = 0  
   AND (PATINDEX('%[A-Za-z]%', omat_omat) > 0 OR CONVERT(INT, omat.omat_omat) < 999999)
   AND NOT EXISTS(SELECT omat_mandant from dbo.omat A where A.omat_mandant = omat.omat_mandant AND A.omat_omat = CONVERT(VARCHAR(6), CONVERT(INT, omat.omat_omat) + 1))";
        }

        // Für sinnvolle Nummerierung können Sie diese Klasse verwenden
        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            IDataParameter[] QueryParameter = { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };

            // Adding one turns that number into its free successor. With codes 2, 3 and 6 the
            // candidates are 3 and 6, MIN gives 3, and the result is "4". With no numeric codes
            // ISNULL gives 0, so the result is "1".
            int KennzeichenInt = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, QueryParameter, CommandType.Text);
            KennzeichenInt++;

            string Kennzeichen = KennzeichenInt.ToString(CultureInfo.InvariantCulture);
            return Kennzeichen;
        }


        // Fehlermeldung für Element setzen und speichern
        protected override void _SetzeAktuelleFehlermeldungenFuer(Omat element)
        {
            AktuelleFehlermeldungen = new OmatPruefung().Pruefe(element);

            // For new elements the key is stored as an invariant-culture string; for example, key
            // 9 gives "9".
            if (element.Status == ElementStatus.Neu)
            {
                AktuelleFehlermeldungen.EingefuegterSchluessel = element.omat_key_omat.ToString(CultureInfo.InvariantCulture);
            }
        }


        // Erstelle SQL Statements für jede Tabelle von Hand.
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Placeholder names must match the parameter-list methods below. The update leaves
            // client and key unchanged because they identify the row.
            _SqlSelectAlle = @"SELECT * FROM dbo.omat WHERE omat_mandant = @Mandant";
            _SqlSelectEinen = @"SELECT * FROM omat WHERE omat_mandant = @OmatMandant   AND omat_key_omat = @OmatKeyOmat";
            _SqlDelete = @"DELETE FROM omat WHERE omat_mandant = @OmatMandant   AND omat_key_omat = @OmatKeyOmat";
            _SqlUpdate = @" UPDATE omat    SET omat_omat = @OmatOmat,        omat_bez = @OmatBez,        omat_editor = @OmatEditor,        omat_editdat = @OmatEditdat WHERE omat_mandant = @OmatMandant   AND omat_key_omat = @OmatKeyOmat";
            // omat_key_omat comes from the element, not from the database.
            _SqlInsert = @"INSERT omat (omat_mandant, omat_key_omat, omat_omat, omat_bez,   omat_editor, omat_editdat) VALUES (@OmatMandant, @OmatKeyOmat, @OmatOmat, @OmatBez,   @OmatEditor, @OmatEditdat)";
            _SqlDeleteFuerFilter = @"DELETE FROM omat WHERE omat_mandant = @Mandant";
        }

        // Erstelle ein neues Datenobjekt. 
        // _ErmittleWert ist in der Basisklasse definiert.

        protected override void _PruefeSchluesselFelder(Omat element)
        {
            // Rejects a client of zero or below with an ArgumentException that has no message; the
            // key is not checked here.
            if (element.omat_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Column names and read types must match what SELECT * returns. Status Vorhanden marks the
        /// object as loaded, unlike Neu, which _SetzeAktuelleFehlermeldungenFuer tests.
        /// </summary>
        public override Omat ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Omat element = new Omat();
            element.omat_mandant = _ErmittleWert<byte>(datensatz, "omat_mandant");
            element.omat_key_omat = _ErmittleWert<int>(datensatz, "omat_key_omat");
            element.omat_omat = _ErmittleWert<string>(datensatz, "omat_omat");
            element.omat_bez = _ErmittleWert<string>(datensatz, "omat_bez");
            element.omat_editor = _ErmittleWert<short>(datensatz, "omat_editor");
            element.omat_editdat = _ErmittleWert<DateTime>(datensatz, "omat_editdat");
            element.Status = ElementStatus.Vorhanden;

            return element;
        }
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Omat element)
        {
            // Insert and update each use all six names.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@OmatMandant", element.omat_mandant),
                Abfragen.ErzeugeParameter("@OmatKeyOmat", element.omat_key_omat),
                Abfragen.ErzeugeParameter("@OmatOmat", element.omat_omat),
                Abfragen.ErzeugeParameter("@OmatBez", element.omat_bez),
                Abfragen.ErzeugeParameter("@OmatEditor", element.omat_editor),
                Abfragen.ErzeugeParameter("@OmatEditdat", element.omat_editdat)
 
            };
        }
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Omat element)
        {
            // Client and key match the WHERE clause of _SqlDelete.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@OmatMandant", element.omat_mandant),
                Abfragen.ErzeugeParameter("@OmatKeyOmat", element.omat_key_omat)
            };
        }
    }
}

/*
 * Maps rows of the dbo.nave table to Nave objects and back, one client at a time. The two
 * _Definiere overrides fill the SQL texts: list and filter statements take @Mandant, while the
 * single-row statements take @NaveMandant and @NaveKeyNave. The parameter-list methods supply the
 * values for those placeholders. ErzeugeDatenObjektAus turns each record read into a Nave, and
 * HoleNeuesKennzeichen proposes the next free numeric nave_nave code.
 */
using GlobaleDefinitionen;
using System;
using System.Data;
using System.Globalization;

namespace ElvoNex.Datenzugriff
{
    public class NaveMapper : DatenMapper<Nave>, INaveMapper
    {
        /// <summary>
        /// Only assigned in _DefiniereZusaetzlicheSqlStatements, so HoleNeuesKennzeichen needs that
        /// method to have run first.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        /// <summary>
        /// The code query keeps nave_nave values of the client that contain no letters and convert
        /// to an integer below 999999, and whose successor, compared as a string, is not yet used.
        /// It returns the smallest of them, or 0 if none qualifies.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = @"SELECT nave_mandant FROM dbo.nave WHERE nave_mandant = @Mandant";

            // Für sinnvolle Nummerierung des Datensatzes verwenden
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, nave_nave)), 0)     
  FROM dbo.nave
 WHERE nave_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', nave_nave) = 0  
   AND (PATINDEX('%[A-Za-z]%', nave_nave) > 0 OR CONVERT(INT, nave.nave_nave) < 999999)
   AND NOT EXISTS(SELECT nave_mandant FROM dbo.nave A WHERE A.nave_mandant = nave.nave_mandant AND A.nave_nave = CONVERT(VARCHAR(6), CONVERT(INT, nave.nave_nave) + 1))";
        }

        // Für sinnvolle Nummerierung können Sie diese Klasse verwenden
        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            IDataParameter[] QueryParameter = { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };

            // Adding one turns that number into its free successor. With codes 1, 2 and 4 the
            // candidates are 2 and 4, MIN gives 2, and the result is "3". With no numeric codes
            // ISNULL gives 0, so the result is "1".
            int KennzeichenInt = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, QueryParameter, CommandType.Text);
            KennzeichenInt++;

            string Kennzeichen = KennzeichenInt.ToString(CultureInfo.InvariantCulture);
            return Kennzeichen;
        }


        // Fehlermeldung für Element setzen und speichern
        protected override void _SetzeAktuelleFehlermeldungenFuer(Nave element)
        {
            AktuelleFehlermeldungen = new NavePruefung().Pruefe(element);

            // For new elements the key is stored as an invariant-culture string; for example, key
            // 7 gives "7".
            if (element.Status == ElementStatus.Neu)
            {
                AktuelleFehlermeldungen.EingefuegterSchluessel = element.nave_key_nave.ToString(CultureInfo.InvariantCulture);
            }
        }


        // Erstelle SQL Statements für jede Tabelle von Hand.
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Placeholder names must match the parameter-list methods below. The update leaves
            // client and key unchanged because they identify the row.
            _SqlSelectAlle = @"SELECT * FROM dbo.nave WHERE nave_mandant = @Mandant";
            _SqlSelectEinen = @"SELECT * FROM dbo.nave WHERE nave_mandant = @NaveMandant   AND nave_key_nave = @NaveKeyNave";
            _SqlDelete = @"DELETE FROM dbo.nave WHERE nave_mandant = @NaveMandant   AND nave_key_nave = @NaveKeyNave";
            _SqlUpdate = @" UPDATE dbo.nave    SET nave_nave = @NaveNave,        nave_bez = @NaveBez,        nave_editor = @NaveEditor,        nave_editdat = @NaveEditdat WHERE nave_mandant = @NaveMandant   AND nave_key_nave = @NaveKeyNave";
            // nave_key_nave comes from the element, not from the database.
            _SqlInsert = @"INSERT dbo.nave (nave_mandant, nave_key_nave, nave_nave, nave_bez,   nave_editor, nave_editdat) VALUES (@NaveMandant, @NaveKeyNave, @NaveNave, @NaveBez,   @NaveEditor, @NaveEditdat)";
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.nave WHERE nave_mandant = @Mandant";
        }

        // Erstelle ein neues Datenobjekt. 
        // _ErmittleWert ist in der Basisklasse definiert.

        protected override void _PruefeSchluesselFelder(Nave element)
        {
            // Rejects a client of zero or below with an ArgumentException that has no message; the
            // key is not checked here.
            if (element.nave_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Column names and read types must match what SELECT * returns. Status Vorhanden marks the
        /// object as loaded, unlike Neu, which _SetzeAktuelleFehlermeldungenFuer tests.
        /// </summary>
        public override Nave ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Nave element = new Nave();
            element.nave_mandant = _ErmittleWert<byte>(datensatz, "nave_mandant");
            element.nave_key_nave = _ErmittleWert<int>(datensatz, "nave_key_nave");
            element.nave_nave = _ErmittleWert<string>(datensatz, "nave_nave");
            element.nave_bez = _ErmittleWert<string>(datensatz, "nave_bez");
            element.nave_editor = _ErmittleWert<short>(datensatz, "nave_editor");
            element.nave_editdat = _ErmittleWert<DateTime>(datensatz, "nave_editdat");
            element.Status = ElementStatus.Vorhanden;

            return element;
        }
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Nave element)
        {
            // Insert and update each use all six names.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@NaveMandant", element.nave_mandant),
                Abfragen.ErzeugeParameter("@NaveKeyNave", element.nave_key_nave),
                Abfragen.ErzeugeParameter("@NaveNave", element.nave_nave),
                Abfragen.ErzeugeParameter("@NaveBez", element.nave_bez),
                Abfragen.ErzeugeParameter("@NaveEditor", element.nave_editor),
                Abfragen.ErzeugeParameter("@NaveEditdat", element.nave_editdat)
 
            };
        }
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Nave element)
        {
            // Client and key match the WHERE clause of _SqlDelete.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@NaveMandant", element.nave_mandant),
                Abfragen.ErzeugeParameter("@NaveKeyNave", element.nave_key_nave)
            };
        }
    }
}

/*
 * Maps rows of dbo.hoch to Hoch objects and back for the generic DatenMapper base, supplying the
 * SQL text, parameter lists, key check and validation hook that the base calls. The two Definiere
 * methods fill the statement fields, so they must run before any statement is executed.
 * HoleNeuesKennzeichen also proposes the next free numeric hoch_hoch code for a Mandant.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace ElvoNex.Datenzugriff
{
    public class HochMapper : DatenMapper<GlobaleDefinitionen.Hoch>, IHochMapper
    {
        /// <summary>
        /// Set in _DefiniereZusaetzlicheSqlStatements; null until that method has run.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT hoch_mandant FROM dbo.hoch WHERE hoch_mandant = @Mandant";

            // Takes the smallest letter-free code below 999999 whose successor, as text without
            // leading zeros, is absent for the same Mandant; ISNULL gives 0 when there is none.
            // Since letters are already excluded, the OR clause reduces to the 999999 limit.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, hoch_hoch)), 0)     
  FROM dbo.hoch
 WHERE hoch_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', hoch_hoch) = 0  
   AND (PATINDEX('%[A-Za-z]%', hoch_hoch) > 0 OR CONVERT(INT, hoch.hoch_hoch) < 999999)
   AND NOT EXISTS(SELECT hoch_mandant from dbo.hoch A where A.hoch_mandant = hoch.hoch_mandant AND A.hoch_hoch = CONVERT(VARCHAR(6), CONVERT(INT, hoch.hoch_hoch) + 1))";
        }

        /// <summary>
        /// Returns the query result plus one as invariant text. With codes "10","11","13", the
        /// candidates are 11 and 13, MIN is 11, and the result is "12". With no numeric codes the
        /// result is "1". Only a gap right after an existing code is found, so codes "5","6" give
        /// "7".
        /// </summary>
        public string HoleNeuesKennzeichen(GlobaleDefinitionen.ServerParameter serverParameter)
        {
            var parameterListe = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
            };

            // The unboxing cast depends on ISNULL keeping DBNull out of the result.
            int neuesKennzeichen = (int)Abfragen.ErmittleWertAusStatement(serverParameter,
                                                        _SqlSelectMaxKennzeichen,
                                                        parameterListe, CommandType.Text);

            neuesKennzeichen++;

            return neuesKennzeichen.ToString(CultureInfo.InvariantCulture);
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Hoch element)
        {
            AktuelleFehlermeldungen = new GlobaleDefinitionen.HochPruefung().Pruefe(element);

            // For an inserted element, the key is reported back as invariant text, e.g. 42 becomes
            // "42".
            if (element.Status == GlobaleDefinitionen.ElementStatus.Eingefuegt)
            {
                AktuelleFehlermeldungen.EingefuegterSchluessel = element.hoch_key_hoch.ToString(CultureInfo.InvariantCulture);
            }
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
			// The list and filter statements take @Mandant, while the single-row statements take
			// @HochMandant and @HochKeyHoch from the builders below.
			_SqlSelectAlle = @"SELECT * FROM dbo.hoch WHERE hoch_mandant = @Mandant";

			_SqlSelectEinen = @"SELECT * FROM hoch WHERE hoch_mandant = @HochMandant   AND hoch_key_hoch = @HochKeyHoch";
			
			_SqlDelete = @"DELETE FROM hoch WHERE hoch_mandant = @HochMandant   AND hoch_key_hoch = @HochKeyHoch";
			
			// The Mandant and key only select the row and are never changed.
			_SqlUpdate = @" UPDATE hoch    SET hoch_hoch = @HochHoch,        hoch_bez = @HochBez,        hoch_editor = @HochEditor,        hoch_editdat = @HochEditdat WHERE hoch_mandant = @HochMandant   AND hoch_key_hoch = @HochKeyHoch";
			
			// The insert writes whatever hoch_key_hoch the element holds.
			_SqlInsert = @"INSERT hoch (hoch_mandant, hoch_key_hoch, hoch_hoch, hoch_bez,   hoch_editor, hoch_editdat) VALUES (@HochMandant, @HochKeyHoch, @HochHoch, @HochBez,   @HochEditor, @HochEditdat)";

            _SqlDeleteFuerFilter = @"DELETE FROM hoch WHERE hoch_mandant = @Mandant";
        }

        /// <summary>
        /// Only the Mandant is checked; a zero or negative value raises an ArgumentException
        /// without a message.
        /// </summary>
        protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Hoch element)
        {
            if (element.hoch_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        public override GlobaleDefinitionen.Hoch ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var result = new GlobaleDefinitionen.Hoch();

            // Each column is read by name with the type given here, so these types must match the
            // table.
            result.hoch_mandant = _ErmittleWert<byte>(datensatz, "hoch_mandant");
            result.hoch_key_hoch = _ErmittleWert<int>(datensatz, "hoch_key_hoch");
            result.hoch_hoch = _ErmittleWert<string>(datensatz, "hoch_hoch");
            result.hoch_bez = _ErmittleWert<string>(datensatz, "hoch_bez");
            result.hoch_editor = _ErmittleWert<short>(datensatz, "hoch_editor");
            result.hoch_editdat = _ErmittleWert<DateTime>(datensatz, "hoch_editdat");

            // Marks the object as Geladen, as opposed to Eingefuegt, which
            // _SetzeAktuelleFehlermeldungenFuer checks.
            result.Status = GlobaleDefinitionen.ElementStatus.Geladen;

            return result;
        }

        /// <summary>
        /// The same six parameters serve both _SqlInsert and _SqlUpdate, so their names must match
        /// the placeholders in both statements.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Hoch element)
        {
            var parameterListe = new IDataParameter[]
            {
				Abfragen.ErzeugeParameter("@HochMandant", element.hoch_mandant),
				Abfragen.ErzeugeParameter("@HochKeyHoch", element.hoch_key_hoch),
				Abfragen.ErzeugeParameter("@HochHoch", element.hoch_hoch),
				Abfragen.ErzeugeParameter("@HochBez", element.hoch_bez),
				Abfragen.ErzeugeParameter("@HochEditor", element.hoch_editor),
				Abfragen.ErzeugeParameter("@HochEditdat", element.hoch_editdat),
            };

            return parameterListe;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Hoch element)
        {
            var parameterListe = new IDataParameter[]
            {
				Abfragen.ErzeugeParameter("@HochMandant", element.hoch_mandant),
				Abfragen.ErzeugeParameter("@HochKeyHoch", element.hoch_key_hoch),
            };

            return parameterListe;
        }
    }
}

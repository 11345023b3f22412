/*
 * Maps rows of the wass table to Wass objects and back for the DatenMapper base. A row is
 * identified by its mandant plus the numeric wass_key_wass, while wass_wass holds an editable text
 * code. HoleNeuesKennzeichen proposes the next free numeric code, and after an insert the message
 * object carries the new key. The overrides supply the SQL text, the key check, parameter arrays
 * matching the placeholders, and the record-to-model mapping.
 */
using System;
using System.Data;
using System.Globalization;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class WassMapper : DatenMapper<Wass>, IWassMapper
	{
		private string _SqlSelectMaxKennzeichen;

		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
            _SqlSelectKurzliste = "SELECT wass_mandant FROM dbo.wass WHERE wass_mandant = @Mandant";

            // Finds the smallest letter-free code below 999999 whose successor code is missing for
            // the mandant, or 0 if no code qualifies. The successor is compared as text. The bound
            // keeps value plus one within the six characters of VARCHAR(6). Example: codes 10, 11
            // and 12 leave only 12 without a successor, so the result is 12.
            _SqlSelectMaxKennzeichen = 
@"
SELECT ISNULL(MIN(CONVERT(INT, wass_wass)), 0)     
  FROM dbo.wass
 WHERE wass_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', wass_wass) = 0  
   AND (PATINDEX('%[A-Za-z]%', wass_wass) > 0 OR CONVERT(INT, wass.wass_wass) < 999999)
   AND NOT EXISTS
   (
		SELECT wass_mandant
		  from dbo.wass A
		 where A.wass_mandant = wass.wass_mandant
		  AND A.wass_wass = CONVERT(VARCHAR(6), CONVERT(INT, wass.wass_wass) + 1)
   )";
        }

		public string HoleNeuesKennzeichen(ServerParameter serverParameter)
		{
            IDataParameter[] parameter = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)
            };

            int neuesKennzeichen = (int) Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameter, CommandType.Text);
            // With the example codes, 12 becomes "13". When no code qualifies, ISNULL yields 0 and
            // the proposal is "1".
            neuesKennzeichen++;
			return neuesKennzeichen.ToString(CultureInfo.InvariantCulture);
		}

		protected override void _SetzeAktuelleFehlermeldungenFuer(Wass element)
		{
			AktuelleFehlermeldungen = new WassPruefung().Pruefe(element);

			// For inserts, the message object also reports the numeric key, formatted with the
			// invariant culture.
			if (element.Status == ElementStatus.Insert)
			{
				AktuelleFehlermeldungen.EingefuegterSchluessel = element.wass_key_wass.ToString(CultureInfo.InvariantCulture);
			}
		}
		
		protected override void _DefiniereGenerierteSqlStatements()
		{
			_SqlSelectAlle = "SELECT * FROM dbo.wass WHERE wass_mandant = @Mandant";

			_SqlSelectEinen = 
@"SELECT * FROM wass
   WHERE wass_mandant = @WassMandant
   AND wass_key_wass = @WassKeyWass";

			_SqlDelete = 
@"DELETE FROM wass
   WHERE wass_mandant = @WassMandant
   AND wass_key_wass = @WassKeyWass";

			// Rows are matched on wass_key_wass, so unlike the key, the code wass_wass can change
			// through an update.
			_SqlUpdate =
@" UPDATE wass
   SET wass_wass = @WassWass,
       wass_bez = @WassBez,
       wass_editor = @WassEditor,
       wass_editdat = @WassEditdat
 WHERE wass_mandant = @WassMandant
   AND wass_key_wass = @WassKeyWass";

			_SqlInsert =
@"INSERT wass
   (wass_mandant, wass_key_wass, wass_wass, wass_bez,
   wass_editor, wass_editdat)
VALUES 
   (@WassMandant, @WassKeyWass, @WassWass, @WassBez,
   @WassEditor, @WassEditdat)";

            _SqlDeleteFuerFilter = "DELETE FROM wass WHERE wass_mandant = @Mandant";
        }

		protected override void _PruefeSchluesselFelder(Wass element)
		{
			// Only the mandant is checked here: zero or less raises ArgumentException.
			if (element.wass_mandant <= 0)
			{
				throw new ArgumentException();
			}
		}

		public override Wass ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			Wass wassModel = new Wass();

			wassModel.wass_mandant = _ErmittleWert<byte>(datensatz, "wass_mandant");
			// Updates and deletes match on this integer key, together with the mandant.
			wassModel.wass_key_wass = _ErmittleWert<Int32>(datensatz, "wass_key_wass");
			wassModel.wass_wass = _ErmittleWert<string>(datensatz, "wass_wass");
			wassModel.wass_bez = _ErmittleWert<string>(datensatz, "wass_bez");
			wassModel.wass_editor = _ErmittleWert<short>(datensatz, "wass_editor");
			wassModel.wass_editdat = _ErmittleWert<DateTime>(datensatz, "wass_editdat");

			wassModel.Status = ElementStatus.Unveraendert;

			return wassModel;
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Wass element)
		{
			IDataParameter[] parameter =
			{
				Abfragen.ErzeugeParameter("@WassMandant", element.wass_mandant),
				Abfragen.ErzeugeParameter("@WassKeyWass", element.wass_key_wass),
				Abfragen.ErzeugeParameter("@WassWass", element.wass_wass),
				Abfragen.ErzeugeParameter("@WassBez", element.wass_bez),
				Abfragen.ErzeugeParameter("@WassEditor", element.wass_editor),
				Abfragen.ErzeugeParameter("@WassEditdat", element.wass_editdat)
			};

			return parameter;
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Wass element)
		{
			IDataParameter[] parameter =
			{
				Abfragen.ErzeugeParameter("@WassMandant", element.wass_mandant),
				Abfragen.ErzeugeParameter("@WassKeyWass", element.wass_key_wass)
			};

			return parameter;
		}

	}
}

/*
 * Maps rows of dbo.vers to Vers objects and back for the DatenMapper base, which runs the
 * statements through Abfragen and calls the overridden hooks. The overrides define the SQL text,
 * check the key fields, build parameter arrays named after the statement placeholders, and read a
 * record into a model marked unchanged. HoleNeuesKennzeichen proposes the next free numeric code
 * for a mandant, based on the codes already stored.
 */
using System;
using System.Data;
using System.Globalization;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class VersMapper : DatenMapper<Vers>, IVersMapper
	{
		/// <summary>
		/// Holds the query for HoleNeuesKennzeichen. It stays null until
		/// _DefiniereZusaetzlicheSqlStatements assigns it.
		/// </summary>
		private string _SqlSelectMaxKennzeichen;

		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
            // The short list returns only the mandant column for each row of that mandant.
            _SqlSelectKurzliste = "SELECT vers_mandant FROM dbo.vers WHERE vers_mandant = @Mandant";

            // Finds the smallest letter-free code below 999 whose successor code does not exist
            // for the mandant, or 0 if no code qualifies. The successor is compared as text. The
            // bound of 999 keeps value plus one within the three characters of VARCHAR(3).
            // Example: codes 1, 2, 3 and 5 leave 3 and 5 without a successor, so the result is 3.
            _SqlSelectMaxKennzeichen =
                @"
SELECT ISNULL(MIN(CONVERT(INT, vers_vers)), 0)     
  FROM dbo.vers   
 WHERE vers_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', vers_vers) = 0  
   AND (PATINDEX('%[A-Za-z]%', vers_vers) > 0 OR CONVERT(INT, vers.vers_vers) < 999)
   AND NOT EXISTS
   (
		SELECT vers_mandant
		  from dbo.vers A
		 where A.vers_mandant = vers.vers_mandant
		  AND A.vers_vers = CONVERT(VARCHAR(3), CONVERT(INT, vers.vers_vers) + 1)
   )";
		}

		public string HoleNeuesKennzeichen(ServerParameter serverParameter)
		{
            IDataParameter[] parameter = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)
            };

            int neuesKennzeichen = (int) Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameter, CommandType.Text);
            // For the codes 1, 2, 3 and 5 the query returns 3, which becomes "4". When no code
            // qualifies, ISNULL yields 0 and the proposal is "1".
            neuesKennzeichen++;
            return neuesKennzeichen.ToString(CultureInfo.InvariantCulture);
		}

		protected override void _DefiniereGenerierteSqlStatements()
		{
			_SqlSelectAlle = "SELECT * FROM dbo.vers WHERE vers_mandant = @Mandant";

			_SqlSelectEinen = 
@"SELECT * FROM dbo.vers 
   WHERE vers_mandant = @VersMandant
   AND vers_vers = @VersVers";

			_SqlDelete = 
@"DELETE FROM dbo.vers
   WHERE vers_mandant = @VersMandant
   AND vers_vers = @VersVers";

			// Only the description and the edit stamp change. Mandant and code appear only in the
			// WHERE clause, so an update cannot move a row to another key.
			_SqlUpdate =
@" UPDATE dbo.vers
   SET vers_bez = @VersBez,
       vers_editor = @VersEditor,
       vers_editdat = @VersEditdat
 WHERE vers_mandant = @VersMandant
   AND vers_vers = @VersVers";

			_SqlInsert =
@"INSERT dbo.vers
   (vers_mandant, vers_vers, vers_bez, vers_editor,
   vers_editdat)
VALUES 
   (@VersMandant, @VersVers, @VersBez, @VersEditor,
   @VersEditdat)";

            _SqlDeleteFuerFilter = "DELETE FROM dbo.vers WHERE vers_mandant = @Mandant";
		}

		protected override void _PruefeSchluesselFelder(Vers element)
		{
			// Both key parts are required: a mandant of zero or less, or a code that is null,
			// empty or whitespace, raises ArgumentException.
			if (element.vers_mandant <= 0 || string.IsNullOrWhiteSpace(element.vers_vers))
			{
				throw new ArgumentException();
			}
		}

		public override Vers ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			Vers versModel = new Vers();

			versModel.vers_mandant = _ErmittleWert<byte>(datensatz, "vers_mandant");
			versModel.vers_vers = _ErmittleWert<string>(datensatz, "vers_vers");
			versModel.vers_bez = _ErmittleWert<string>(datensatz, "vers_bez");
			versModel.vers_editor = _ErmittleWert<short>(datensatz, "vers_editor");
			versModel.vers_editdat = _ErmittleWert<DateTime>(datensatz, "vers_editdat");

			// The values match the database row just read, so the object starts out as unchanged.
			versModel.Status = ElementStatus.Unveraendert;

			return versModel;
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Vers element)
		{
			// Covers every placeholder of both _SqlInsert and _SqlUpdate, so one list serves both
			// statements.
			IDataParameter[] parameter =
			{
				Abfragen.ErzeugeParameter("@VersMandant", element.vers_mandant),
				Abfragen.ErzeugeParameter("@VersVers", element.vers_vers),
				Abfragen.ErzeugeParameter("@VersBez", element.vers_bez),
				Abfragen.ErzeugeParameter("@VersEditor", element.vers_editor),
				Abfragen.ErzeugeParameter("@VersEditdat", element.vers_editdat)
			};

			return parameter;
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Vers element)
		{
			IDataParameter[] parameter =
			{
				Abfragen.ErzeugeParameter("@VersMandant", element.vers_mandant),
				Abfragen.ErzeugeParameter("@VersVers", element.vers_vers)
			};

			return parameter;
		}

		protected override void _SetzeAktuelleFehlermeldungenFuer(Vers element)
		{
			// Replaces the current messages with a fresh VersPruefung result for this element.
			AktuelleFehlermeldungen = new VersPruefung().Pruefe(element);
		}
	}
}

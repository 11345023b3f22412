/*
 * Maps rows of the dbo.aebe table to Aebe objects and back. It supplies the SQL text for listing,
 * reading one row, inserting, updating and deleting, and it checks the key pair before writes. It
 * also builds the parameter arrays, whose names must match the placeholders in that SQL.
 */
using GlobaleDefinitionen;
using System;
using System.Data;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Mapper für Datensätze der W1T Tabelle AEBE
	/// </summary>
    public class AebeMapper : DatenMapper<Aebe>, IAebeMapper
	{
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list returns only the mandant column and filters by @Mandant, not by the
            // @AebeMandant name that the single-row statements use.
            _SqlSelectKurzliste = "SELECT aebe_mandant FROM dbo.aebe WHERE aebe_mandant = @Mandant";
        }

		protected override void _DefiniereGenerierteSqlStatements()
		{
			_SqlSelectAlle = @"SELECT * FROM dbo.aebe WHERE aebe_mandant = @Mandant";
			_SqlSelectEinen = @"SELECT * FROM dbo.aebe WHERE aebe_key_aebe = @AebeKeyAebe " +
				@"  AND aebe_mandant = @AebeMandant";
			_SqlDelete = @"DELETE FROM dbo.aebe WHERE aebe_key_aebe = @AebeKeyAebe " +
				@"  AND aebe_mandant = @AebeMandant";
			// Only aebe_aebe and aebe_bez are updated. The two key columns stay in the WHERE
			// clause, so this statement cannot change a key.
			_SqlUpdate = @" UPDATE dbo.aebe " +
							@"   SET aebe_aebe = @AebeAebe, " +
							@"       aebe_bez = @AebeBez" +
							@" WHERE aebe_key_aebe = @AebeKeyAebe " +
							@"  AND aebe_mandant = @AebeMandant";
			_SqlInsert = "INSERT dbo.aebe (aebe_key_aebe, aebe_mandant, aebe_aebe, aebe_bez) " +
				"VALUES (@AebeKeyAebe, @AebeMandant, @AebeAebe, @AebeBez)";
            _SqlDeleteFuerFilter = "DELETE FROM dbo.aebe WHERE aebe_mandant = @Mandant";
        }

		protected override void _PruefeSchluesselFelder(Aebe element)
		{
			// A zero key or mandant is rejected with an ArgumentException that carries no message.
			if (element.aebe_key_aebe <= 0
				 || element.aebe_mandant <= 0)
				throw new ArgumentException();
		}

		public override Aebe ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			Aebe aebe = new Aebe();

			aebe.aebe_key_aebe = _ErmittleWert<byte>(datensatz, "aebe_key_aebe");
			aebe.aebe_mandant = _ErmittleWert<byte>(datensatz, "aebe_mandant");
			aebe.aebe_aebe = _ErmittleWert<string>(datensatz, "aebe_aebe");
			aebe.aebe_bez = _ErmittleWert<string>(datensatz, "aebe_bez");

			//Für den Status "Insert", da es von der DB kommt
			aebe.Status = ElementStatus.Insert;

			return aebe;
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Aebe element)
		{
			// The same four parameters serve both insert and update, so every placeholder of both
			// statements must appear here.
			return new IDataParameter[] 
			{
				Abfragen.ErzeugeParameter("@AebeKeyAebe", element.aebe_key_aebe),
				Abfragen.ErzeugeParameter("@AebeMandant", element.aebe_mandant),
				Abfragen.ErzeugeParameter("@AebeAebe", element.aebe_aebe),
				Abfragen.ErzeugeParameter("@AebeBez", element.aebe_bez)
			};
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Aebe element)
		{
			return new IDataParameter[] 
			{
				Abfragen.ErzeugeParameter("@AebeKeyAebe", element.aebe_key_aebe),
				Abfragen.ErzeugeParameter("@AebeMandant", element.aebe_mandant)
			};
		}

		protected override void _SetzeAktuelleFehlermeldungenFuer(Aebe element)
		{
			// Replaces the whole error list with the result of a fresh check of this element.
			this.AktuelleFehlermeldungen = new AebePruefung().Pruefe(element);
		}
	}
}

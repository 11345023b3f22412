/*
 * Translates between rows of dbo.aetg and Aetg objects for the generic DatenMapper<Aetg> base. It
 * supplies the SQL texts, the key check, the row-to-object conversion, the parameter lists and the
 * validation hook. A row is identified by aetg_mandant, aetg_key_agru, aetg_key_aaus and
 * aetg_pos_ref. These four names recur in the WHERE clauses of select-one, delete and update and
 * in both parameter lists. Statements that span a whole mandant take a single @Mandant parameter
 * instead of the @Aetg names.
 */
using System;
using System.Data;
using GlobaleDefinitionen;
using ElvoNex.Tools.Methoden;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class AetgMapper :
		DatenMapper<Aetg>,
		IAetgMapper
	{
		#region Methoden

		/// <summary>
		/// Definiert alle SQL-Statements, die nicht automatisch generiert werden.
		/// </summary>
		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			// The short list returns only the aetg_mandant column, so each matching row yields
			// just the mandant value, once per row.
			_SqlSelectKurzliste = @"SELECT aetg_mandant
                                          FROM dbo.aetg                                          
                                         WHERE aetg_mandant = @Mandant";
		}

		/// <summary>
		/// Definiert alle automatisch generierten SQL-Statements.
		/// </summary>
		protected override void _DefiniereGenerierteSqlStatements()
		{
			// Reads every row of one mandant; its only parameter is @Mandant, a name that neither
			// parameter list below provides.
			_SqlSelectAlle =
				@"SELECT * 
                    FROM dbo.aetg 
                   WHERE aetg_mandant = @Mandant";

			// Selects one row by the full four-column key, using the same parameter names that
			// _ErstelleParameterListeFuerLoeschung builds.
			_SqlSelectEinen =
				@"SELECT * 
                    FROM dbo.aetg 
                   WHERE aetg_mandant = @AetgMandant
                     AND aetg_key_agru = @AetgKeyAgru
                     AND aetg_key_aaus = @AetgKeyAaus
                     AND aetg_pos_ref = @AetgPosRef";

			// Removes a single row by the full key; any of the four key values that does not match
			// leaves the table unchanged.
			_SqlDelete =
				@"DELETE FROM dbo.aetg
                   WHERE aetg_mandant = @AetgMandant
                     AND aetg_key_agru = @AetgKeyAgru
                     AND aetg_key_aaus = @AetgKeyAaus
                     AND aetg_pos_ref = @AetgPosRef";

			// Only the three size columns and the editor fields are rewritten; the key columns
			// appear solely in the WHERE clause, so an update never moves a row to another key.
			_SqlUpdate =
				@" UPDATE dbo.aetg
                 SET aetg_groesse_us = @AetgGroesseUs,
                     aetg_groesse_uk = @AetgGroesseUk,
                     aetg_groesse_eu = @AetgGroesseEu,
                     aetg_editor = @AetgEditor,
                     aetg_editdat = @AetgEditdat
				   WHERE aetg_mandant = @AetgMandant
                     AND aetg_key_agru = @AetgKeyAgru
                     AND aetg_key_aaus = @AetgKeyAaus
                     AND aetg_pos_ref = @AetgPosRef";

			// Writes all nine columns; each @ name matches one entry of
			// _ErstelleParameterListeFuerSpeicherung.
			_SqlInsert =
				@"INSERT dbo.aetg (aetg_mandant, aetg_key_agru, aetg_key_aaus, aetg_pos_ref,
                     aetg_groesse_us, aetg_groesse_uk, aetg_groesse_eu, aetg_editor,
                     aetg_editdat)
            VALUES (@AetgMandant, @AetgKeyAgru, @AetgKeyAaus, @AetgPosRef,
                     @AetgGroesseUs, @AetgGroesseUk, @AetgGroesseEu, @AetgEditor,
                     @AetgEditdat)";

			// Removes every row of the given mandant at once, unlike _SqlDelete, which targets one
			// keyed row.
			_SqlDeleteFuerFilter =
				@"DELETE FROM dbo.aetg 
                   WHERE aetg_mandant = @Mandant";
		}

		/// <summary>
		/// Prüft die Schlüsselfelder für Löschen, Lesen und Speichern.
		/// </summary>
		/// <param name="element">Das zu prüfende Element.</param>
		/// <exception cref="ArgumentException">
		/// Mindestens ein Schlüsselfeld des Elementes enthält einen ungültigen Wert.
		/// </exception>
		protected override void _PruefeSchluesselFelder(Aetg element)
		{
			// These three fields are read as Byte in ErzeugeDatenObjektAus, so <= 0 amounts to ==
			// 0: for example aetg_pos_ref = 0 throws, 1 passes.
			if (element.aetg_mandant <= 0 ||
				element.aetg_key_aaus <= 0 ||
				element.aetg_pos_ref <= 0)
			{
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// Erzeugt ein Datenobjekt anhand der übergebenen Datenzeile.
		/// </summary>
		/// <param name="datensatz">Der zu verwendende Datensatz.</param>
		/// <returns>Das erzeugte Datenobjekt.</returns>
		public override Aetg ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			// Fills the object column by column, each read by name with the type given.
			Aetg element = new Aetg();

			// mandant, aaus and pos_ref are read as Byte, agru as Int32, the sizes as String,
			// editor as Int16 and editdat as DateTime.
			element.aetg_mandant = _ErmittleWert<Byte>(datensatz, "aetg_mandant");
			element.aetg_key_agru = _ErmittleWert<Int32>(datensatz, "aetg_key_agru");
			element.aetg_key_aaus = _ErmittleWert<Byte>(datensatz, "aetg_key_aaus");
			element.aetg_pos_ref = _ErmittleWert<Byte>(datensatz, "aetg_pos_ref");
			element.aetg_groesse_us = _ErmittleWert<String>(datensatz, "aetg_groesse_us");
			element.aetg_groesse_uk = _ErmittleWert<String>(datensatz, "aetg_groesse_uk");
			element.aetg_groesse_eu = _ErmittleWert<String>(datensatz, "aetg_groesse_eu");
			element.aetg_editor = _ErmittleWert<Int16>(datensatz, "aetg_editor");
			element.aetg_editdat = _ErmittleWert<DateTime>(datensatz, "aetg_editdat");

			// Every column has been copied from the row, so the object is marked as fully loaded.
			element.Status = ElementStatus.DatenVollstaendig;
			return element;
		}

		/// <summary>
		/// Erzeugt die Parameterliste zu einer Speicherung.
		/// </summary>
		/// <param name="element">Das zu speichernde Element.</param>
		/// <returns>Die fertige Parameterliste.</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Aetg element)
		{
			// One list carries a parameter for every column, covering all names used by both
			// _SqlInsert and _SqlUpdate, so the same list fits either statement.
			return new[]
			{
				Abfragen.ErzeugeParameter("@AetgMandant", element.aetg_mandant),
				Abfragen.ErzeugeParameter("@AetgKeyAgru", element.aetg_key_agru),
				Abfragen.ErzeugeParameter("@AetgKeyAaus", element.aetg_key_aaus),
				Abfragen.ErzeugeParameter("@AetgPosRef", element.aetg_pos_ref),
				Abfragen.ErzeugeParameter("@AetgGroesseUs", element.aetg_groesse_us),
				Abfragen.ErzeugeParameter("@AetgGroesseUk", element.aetg_groesse_uk),
				Abfragen.ErzeugeParameter("@AetgGroesseEu", element.aetg_groesse_eu),
				Abfragen.ErzeugeParameter("@AetgEditor", element.aetg_editor),
				Abfragen.ErzeugeParameter("@AetgEditdat", element.aetg_editdat)
			};
		}

		/// <summary>
		/// Erzeugt die Parameterliste zu einer Löschung.
		/// </summary>
		/// <param name="element">Das zu löschende Element.</param>
		/// <returns>Die fertige Parameterliste.</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Aetg element)
		{
			// Only the four key fields are needed, matching the WHERE clauses of _SqlDelete and
			// _SqlSelectEinen.
			return new[]
			{
				Abfragen.ErzeugeParameter("@AetgMandant", element.aetg_mandant),
				Abfragen.ErzeugeParameter("@AetgKeyAgru", element.aetg_key_agru),
				Abfragen.ErzeugeParameter("@AetgKeyAaus", element.aetg_key_aaus),
				Abfragen.ErzeugeParameter("@AetgPosRef", element.aetg_pos_ref)
			};
		}

		/// <summary>
		/// Setzt die <see cref="DatenMapper{T}.AktuelleFehlermeldungen"/> für
		/// das angegebene Element.
		/// </summary>
		/// <param name="element">Das zu prüfende Element.</param>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Aetg element)
		{
			// AetgPruefung.Pruefe is called with the element viewed through IAbbildung.
			var objekt = (IAbbildung) element;

			// A fresh AetgPruefung checks the element on each call, and its result replaces
			// whatever messages an earlier element left in AktuelleFehlermeldungen.
			AktuelleFehlermeldungen = new AetgPruefung().Pruefe(objekt);
		}


		#endregion Methoden
	}
}

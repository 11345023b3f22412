/*
 * Maps rows of the noei table to Noei objects and back, keyed by mandant and the string
 * noei_eigenschaft. It supplies the SQL for list, single read, insert, update and delete, and it
 * rejects incomplete keys before writes. It builds parameter arrays whose names must match the SQL
 * placeholders. Loaded objects are marked ElementStatus.Insert.
 */
using GlobaleDefinitionen;
using System;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class NoeiMapper : DatenMapper<Noei>, INoeiMapper
	{
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list returns only the mandant column for the @Mandant parameter.
            _SqlSelectKurzliste = "SELECT noei_mandant FROM dbo.noei WHERE noei_mandant = @Mandant";
        }

		protected override void _DefiniereGenerierteSqlStatements()
		{
			_SqlSelectAlle = @"SELECT * FROM dbo.noei WHERE noei_mandant = @Mandant";
			_SqlSelectEinen = @"SELECT * FROM noei WHERE noei_mandant = @NoeiMandant " +
				  @"  AND noei_eigenschaft = @NoeiEigenschaft";
			_SqlDelete = @"DELETE FROM noei WHERE noei_mandant = @NoeiMandant " +
				@"  AND noei_eigenschaft = @NoeiEigenschaft";
			// Updates the description, editor and edit-date columns. Mandant and eigenschaft stay
			// in the WHERE clause and cannot be changed here.
			_SqlUpdate = @" UPDATE noei " +
							@"   SET noei_bez = @NoeiBez, " +
							@"       noei_editor = @NoeiEditor, " +
							@"       noei_editdat = @NoeiEditdat" +
							@" WHERE noei_mandant = @NoeiMandant " +
							@"  AND noei_eigenschaft = @NoeiEigenschaft";
			_SqlInsert = "INSERT noei (noei_mandant, noei_eigenschaft, noei_bez, noei_editor, " +
				" noei_editdat) VALUES (@NoeiMandant, @NoeiEigenschaft, @NoeiBez, @NoeiEditor, " +
				"  @NoeiEditdat)";
            _SqlDeleteFuerFilter = "DELETE FROM noei WHERE noei_mandant = @Mandant";
        }

		protected override void _PruefeSchluesselFelder(Noei element)
		{
			// A zero mandant, or an eigenschaft that is null, empty or whitespace only such as "
			// ", throws an ArgumentException without a message.
			if (element.noei_mandant <= 0
				 || (string.IsNullOrWhiteSpace(element.noei_eigenschaft)))
				throw new ArgumentException();
		}

		public override Noei ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			Noei noei = new Noei();

			noei.noei_mandant = _ErmittleWert<byte>(datensatz, "noei_mandant");
			noei.noei_eigenschaft = _ErmittleWert<string>(datensatz, "noei_eigenschaft");
			noei.noei_bez = _ErmittleWert<string>(datensatz, "noei_bez");
			// The editor is read as a short and the edit date as a DateTime. These match the
			// @NoeiEditor and @NoeiEditdat parameters written back on save.
			noei.noei_editor = _ErmittleWert<short>(datensatz, "noei_editor");
			noei.noei_editdat = _ErmittleWert<DateTime>(datensatz, "noei_editdat");

			//Für den Status "Insert", da es von der DB kommt
			noei.Status = ElementStatus.Insert;

			return noei;
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Noei element)
		{
			return new IDataParameter[] 
			{
				Abfragen.ErzeugeParameter("@NoeiMandant", element.noei_mandant),
				Abfragen.ErzeugeParameter("@NoeiEigenschaft", element.noei_eigenschaft),
				Abfragen.ErzeugeParameter("@NoeiBez", element.noei_bez),
				Abfragen.ErzeugeParameter("@NoeiEditor", element.noei_editor),
				Abfragen.ErzeugeParameter("@NoeiEditdat", element.noei_editdat)
			};
		}

		/// <summary>
		/// Deletion needs only the two key parameters used in the WHERE clause of the DELETE
		/// statement.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Noei element)
		{
			return new IDataParameter[] 
			{
				Abfragen.ErzeugeParameter("@NoeiMandant", element.noei_mandant),
				Abfragen.ErzeugeParameter("@NoeiEigenschaft", element.noei_eigenschaft)
			};
		}

		protected override void _SetzeAktuelleFehlermeldungenFuer(Noei element)
		{
			this.AktuelleFehlermeldungen = new NoeiPruefung().Pruefe(element);
		}
	}
}

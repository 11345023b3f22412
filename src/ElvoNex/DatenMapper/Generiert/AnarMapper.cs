/*
 * Generated mapping for the anar table: the CRUD SQL, the parameter lists for saving and deleting,
 * the key check, the record-to-Anar mapping and the validation call. A row is identified by
 * anar_mandant and anar_ansart. The update rewrites the other five columns, and the delete list
 * binds only these two keys.
 */
using GlobaleDefinitionen;
using System.Data;

namespace ElvoNex.Datenzugriff
{
	public partial class AnarMapper : DatenMapper<Anar>, IAnarMapper
	{
		protected override void _DefiniereGenerierteSqlStatements()
		{
			_SqlSelectAlle = "SELECT * " +
				"FROM dbo.anar " +
				"WHERE anar_mandant = @Mandant";

			_SqlSelectEinen = "SELECT * " +
				"FROM dbo.anar " +
				"WHERE anar_mandant = @AnarMandant " +
				"  AND anar_ansart = @AnarAnsart";

			_SqlDelete = "DELETE FROM dbo.anar " +
				"WHERE anar_mandant = @AnarMandant " +
				"  AND anar_ansart = @AnarAnsart";

			_SqlUpdate = " UPDATE dbo.anar " +
				"   SET anar_bez = @AnarBez, " +
				"       anar_aenderbar = @AnarAenderbar, " +
				"       anar_editor = @AnarEditor, " +
				"       anar_editdat = @AnarEditdat, " +
				"       anar_kategorie = @AnarKategorie " +
				"WHERE anar_mandant = @AnarMandant " +
				"  AND anar_ansart = @AnarAnsart";

			_SqlInsert = "INSERT dbo.anar (anar_mandant, anar_ansart, anar_bez, anar_aenderbar, " +
				"  anar_editor, anar_editdat, anar_kategorie) " +
				"VALUES (@AnarMandant, @AnarAnsart, @AnarBez, @AnarAenderbar, " +
				"  @AnarEditor, @AnarEditdat, @AnarKategorie)";

			// Filters on @Mandant like _SqlSelectAlle, so its caller binds that name and not
			// @AnarMandant.
			_SqlDeleteFuerFilter = "DELETE FROM anar " +
				"WHERE anar_mandant = @Mandant";
		}
		protected override void _PruefeSchluesselFelder(Anar element)
		{
			// Throws an ArgumentException with no message when anar_mandant is zero or anar_ansart
			// is zero or below.
			if (element.anar_mandant <= 0 || element.anar_ansart <= 0)
			{
				throw new System.ArgumentException();
			}
		}

		public override Anar ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			Anar element = new Anar();

			element.anar_mandant = _ErmittleWert<byte>(datensatz, "anar_mandant");
			element.anar_ansart = _ErmittleWert<short>(datensatz, "anar_ansart");
			element.anar_bez = _ErmittleWert<string>(datensatz, "anar_bez");
			// anar_aenderbar is the only field here read as a nullable type.
			element.anar_aenderbar = _ErmittleWert<bool?>(datensatz, "anar_aenderbar");
			element.anar_editor = _ErmittleWert<short>(datensatz, "anar_editor");
			element.anar_editdat = _ErmittleWert<System.DateTime>(datensatz, "anar_editdat");
			element.anar_kategorie = _ErmittleWert<byte>(datensatz, "anar_kategorie");

			// Rows built from the database start as Unveraendert.
			element.Status = ElementStatus.Unveraendert;
			return element;
		}

		/// <summary>
		/// Serves both insert and update, so it binds all seven columns that the two statements
		/// name.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Anar element)
		{
			return new IDataParameter[]
			{
				Abfragen.ErzeugeParameter("@AnarMandant", element.anar_mandant),
				Abfragen.ErzeugeParameter("@AnarAnsart", element.anar_ansart),
				Abfragen.ErzeugeParameter("@AnarBez", element.anar_bez),
				Abfragen.ErzeugeParameter("@AnarAenderbar", element.anar_aenderbar),
				Abfragen.ErzeugeParameter("@AnarEditor", element.anar_editor),
				Abfragen.ErzeugeParameter("@AnarEditdat", element.anar_editdat),
				Abfragen.ErzeugeParameter("@AnarKategorie", element.anar_kategorie)
			};
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Anar element)
		{
			return new IDataParameter[]
			{
				Abfragen.ErzeugeParameter("@AnarMandant", element.anar_mandant),
				Abfragen.ErzeugeParameter("@AnarAnsart", element.anar_ansart)
			};
		}

		protected override void _SetzeAktuelleFehlermeldungenFuer(Anar element)
		{
			// Replaces any earlier messages with the AnarPruefung result for this element.
			AktuelleFehlermeldungen = new AnarPruefung().Pruefe(element);
		}
	}
}

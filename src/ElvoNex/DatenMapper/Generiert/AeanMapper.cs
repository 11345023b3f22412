/*
 * Holds the generated half of the aean mapper: the CRUD SQL, the parameter lists bound to it, the
 * key check, the mapping of a data record to an Aean, and validation. A row is addressed by five
 * columns: aean_mandant, aean_key_agru, aean_key_aaus, aean_pos_ref and aean_Counter. The
 * select-one and delete statements filter on all five, and the update rewrites only the remaining
 * columns. Parameter names in each list must match the placeholders of the statements they are
 * bound to.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using System.Data;

namespace ElvoNex.Datenzugriff
{
	public partial class AeanMapper : DatenMapper<Aean>, IAeanMapper
	{
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Aean element)
		{
			return new IDataParameter[]
					{
						Abfragen.ErzeugeParameter("@AeanMandant", element.aean_mandant),
						Abfragen.ErzeugeParameter("@AeanKeyAgru", element.aean_key_agru),
						Abfragen.ErzeugeParameter("@AeanKeyAaus", element.aean_key_aaus),
						Abfragen.ErzeugeParameter("@AeanPosRef", element.aean_pos_ref),
						Abfragen.ErzeugeParameter("@AeanCounter", element.aean_counter),
						Abfragen.ErzeugeParameter("@AeanEan13", element.aean_ean13),
						Abfragen.ErzeugeParameter("@AeanEditdat", element.aean_editdat),
						Abfragen.ErzeugeParameter("@AeanKeyLief", element.aean_key_lief),
						Abfragen.ErzeugeParameter("@AeanOriginalgroesse", element.aean_originalgroesse),
						Abfragen.ErzeugeParameter("@AeanEditdatEdiEan", element.aean_editdat_edi_ean),
						Abfragen.ErzeugeParameter("@AeanEan13Bereinigt", element.aean_ean13.EntferneFuehrendeNullen())
					};
		}

		protected override void _DefiniereGenerierteSqlStatements()
		{
			// This statement and _SqlDeleteFuerFilter filter on @Mandant rather than @AeanMandant,
			// so whatever runs them must bind that name.
			_SqlSelectAlle = "SELECT * " +
				"FROM dbo.aean " +
				"WHERE aean_mandant = @Mandant";

			_SqlSelectEinen = "SELECT * " +
				"FROM dbo.aean " +
				"WHERE aean_mandant = @AeanMandant " +
				"  AND aean_key_agru = @AeanKeyAgru " +
				"  AND aean_key_aaus = @AeanKeyAaus " +
				"  AND aean_pos_ref = @AeanPosRef " +
				"  AND aean_Counter = @AeanCounter";

			_SqlDelete = "DELETE FROM dbo.aean " +
				"WHERE aean_mandant = @AeanMandant " +
				"  AND aean_key_agru = @AeanKeyAgru " +
				"  AND aean_key_aaus = @AeanKeyAaus " +
				"  AND aean_pos_ref = @AeanPosRef " +
				"  AND aean_Counter = @AeanCounter";

			// The SET list leaves out the five key columns, so an update can never move a row to
			// another key.
			_SqlUpdate = " UPDATE dbo.aean " +
				"   SET aean_ean13 = @AeanEan13, " +
				"       aean_editdat = @AeanEditdat, " +
				"       aean_key_lief = @AeanKeyLief, " +
				"       aean_originalgroesse = @AeanOriginalgroesse, " +
				"       aean_editdat_edi_ean = @AeanEditdatEdiEan, " +
				"       aean_ean13_bereinigt = @AeanEan13Bereinigt" +
				" WHERE aean_mandant = @AeanMandant " +
				"  AND aean_key_agru = @AeanKeyAgru " +
				"  AND aean_key_aaus = @AeanKeyAaus " +
				"  AND aean_pos_ref = @AeanPosRef " +
				"  AND aean_Counter = @AeanCounter";

			_SqlInsert = "INSERT dbo.aean (aean_mandant, aean_key_agru, aean_key_aaus, aean_pos_ref,  " +
				"  aean_Counter, aean_ean13, aean_editdat, aean_key_lief,  " +
				"  aean_originalgroesse, aean_editdat_edi_ean, aean_ean13_bereinigt) " +
				"VALUES (@AeanMandant, @AeanKeyAgru, @AeanKeyAaus, @AeanPosRef,  " +
				"  @AeanCounter, @AeanEan13, @AeanEditdat, @AeanKeyLief,  " +
				"  @AeanOriginalgroesse, @AeanEditdatEdiEan, @AeanEan13Bereinigt)";

			_SqlDeleteFuerFilter = "DELETE FROM dbo.aean " +
				"WHERE aean_mandant = @Mandant";
		}
		/// <summary>
		/// Throws an ArgumentException with no message when aean_mandant, aean_key_aaus,
		/// aean_pos_ref or aean_counter is zero or below.
		/// </summary>
		protected override void _PruefeSchluesselFelder(Aean element)
		{
			if (element.aean_mandant <= 0 || element.aean_key_aaus <= 0 || element.aean_pos_ref <= 0 || element.aean_counter <= 0)
			{
				throw new System.ArgumentException();
			}
		}

		/// <summary>
		/// Column names must match the SELECT * result. aean_key_lief and aean_editdat_edi_ean are
		/// read as nullable types, unlike the other value columns.
		/// </summary>
		public override Aean ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			Aean element = new Aean();

			element.aean_mandant = _ErmittleWert<byte>(datensatz, "aean_mandant");
			element.aean_key_agru = _ErmittleWert<int>(datensatz, "aean_key_agru");
			element.aean_key_aaus = _ErmittleWert<byte>(datensatz, "aean_key_aaus");
			element.aean_pos_ref = _ErmittleWert<byte>(datensatz, "aean_pos_ref");
			element.aean_counter = _ErmittleWert<short>(datensatz, "aean_Counter");
			element.aean_ean13 = _ErmittleWert<string>(datensatz, "aean_ean13");
			element.aean_editdat = _ErmittleWert<System.DateTime>(datensatz, "aean_editdat");
			element.aean_key_lief = _ErmittleWert<int?>(datensatz, "aean_key_lief");
			element.aean_originalgroesse = _ErmittleWert<string>(datensatz, "aean_originalgroesse");
			element.aean_editdat_edi_ean = _ErmittleWert<System.DateTime?>(datensatz, "aean_editdat_edi_ean");
			element.aean_ean13_bereinigt = _ErmittleWert<string>(datensatz, "aean_ean13_bereinigt");

			// Rows built from the database start as Unveraendert.
			element.Status = ElementStatus.Unveraendert;
			return element;
		}

		/// <summary>
		/// Binds exactly the five key columns that the WHERE clause of _SqlDelete names.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Aean element)
		{
			return new IDataParameter[]
			{
				Abfragen.ErzeugeParameter("@AeanMandant", element.aean_mandant),
				Abfragen.ErzeugeParameter("@AeanKeyAgru", element.aean_key_agru),
				Abfragen.ErzeugeParameter("@AeanKeyAaus", element.aean_key_aaus),
				Abfragen.ErzeugeParameter("@AeanPosRef", element.aean_pos_ref),
				Abfragen.ErzeugeParameter("@AeanCounter", element.aean_counter)
			};
		}

		/// <summary>
		/// Each call replaces AktuelleFehlermeldungen with a fresh AeanPruefung result rather than
		/// adding to it.
		/// </summary>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Aean element)
		{
			AktuelleFehlermeldungen = new AeanPruefung().Pruefe(element);
		}
	}
}

/*
 * Supplies the DatenMapper<Diku> base class with SQL text, row-to-object mapping and parameter
 * arrays for the diku table. Single-row statements address a row by the pair diku_mandant and
 * diku_key_diku through @Diku… placeholders, whose names must match those in the two parameter
 * builders. Select-all, the short list and filter-delete select by @Mandant only. Elements read
 * back are marked unchanged, and validation messages come from DikuPruefung.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class DikuMapper : DatenMapper<Diku> , IDikuMapper
	{
		#region Factory-Methoden

		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			#region SqlSelectKurzliste

			// The short list returns only the diku_mandant column, one row for each diku entry of
			// the mandant.
			_SqlSelectKurzliste = @"SELECT diku_mandant
                                    FROM   dbo.diku
                                    WHERE  diku_mandant = @Mandant";

			#endregion
		}

		protected override void _DefiniereGenerierteSqlStatements()
		{
			#region SqlSelectAlle

			_SqlSelectAlle = @"SELECT *
                               FROM   dbo.diku
                               WHERE  diku_mandant = @Mandant";

			#endregion
			#region SqlSelectEinen

			_SqlSelectEinen = @"SELECT *
                                FROM   dbo.diku
                                WHERE  diku_mandant = @DikuMandant
                                AND    diku_key_diku = @DikuKeyDiku";
			#endregion
			#region SqlDelete

			_SqlDelete = @"DELETE FROM dbo.diku
                           WHERE  diku_mandant = @DikuMandant
                           AND    diku_key_diku = @DikuKeyDiku";
			#endregion
			#region SqlUpdate

			// The SET list covers the fourteen non-key columns, including diku_anlagedatum. The
			// element must therefore still carry its loaded creation date, or the stored one is
			// overwritten with whatever the element holds.
			_SqlUpdate = @" UPDATE dbo.diku
                           SET    diku_bestnr = @DikuBestnr,
                                  diku_key_agru = @DikuKeyAgru,
                                  diku_key_aaus = @DikuKeyAaus,
                                  diku_pos_ref = @DikuPosRef,
                                  diku_key_kund = @DikuKeyKund,
                                  diku_ansart = @DikuAnsart,
                                  diku_key_kdap = @DikuKeyKdap,
                                  diku_Menge = @DikuMenge,
                                  diku_Bemerkung = @DikuBemerkung,
                                  diku_lfdnr = @DikuLfdnr,
                                  diku_key_fili = @DikuKeyFili,
                                  diku_anlagedatum = @DikuAnlagedatum,
                                  diku_editdat = @DikuEditdat,
                                  diku_editor = @DikuEditor
                           WHERE  diku_mandant = @DikuMandant
                           AND    diku_key_diku = @DikuKeyDiku";
			#endregion
			#region SqlInsert

			// All sixteen columns are written explicitly, so diku_key_diku is taken from the
			// element's value.
			_SqlInsert = @"INSERT dbo.diku
                           (diku_mandant, diku_key_diku, diku_bestnr, diku_key_agru,
                           diku_key_aaus, diku_pos_ref, diku_key_kund, diku_ansart,
                           diku_key_kdap, diku_Menge, diku_Bemerkung, diku_lfdnr,
                           diku_key_fili, diku_anlagedatum, diku_editdat, diku_editor)
                           VALUES
                           (@DikuMandant, @DikuKeyDiku, @DikuBestnr, @DikuKeyAgru,
                           @DikuKeyAaus, @DikuPosRef, @DikuKeyKund, @DikuAnsart,
                           @DikuKeyKdap, @DikuMenge, @DikuBemerkung, @DikuLfdnr,
                           @DikuKeyFili, @DikuAnlagedatum, @DikuEditdat, @DikuEditor)";
			#endregion
			#region SqlDeleteFuerFilter

			_SqlDeleteFuerFilter = "DELETE FROM dbo.diku WHERE diku_mandant = @Mandant";
			#endregion
		}

		protected override void _PruefeSchluesselFelder(Diku element)
		{
			// Only the mandant is validated. A mandant of 0 throws ArgumentException, and
			// diku_key_diku is not checked.
			if(element.diku_mandant <= 0)
				throw new ArgumentException();

		}
		#endregion
		#region ObjektErzeugenAus

		public override Diku ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			Diku element = new Diku();

			element.diku_mandant = _ErmittleWert<byte>(datensatz, "diku_mandant");
			element.diku_key_diku = _ErmittleWert<int>(datensatz, "diku_key_diku");
			element.diku_bestnr = _ErmittleWert<int>(datensatz, "diku_bestnr");
			element.diku_key_agru = _ErmittleWert<int>(datensatz, "diku_key_agru");
			element.diku_key_aaus = _ErmittleWert<byte>(datensatz, "diku_key_aaus");
			element.diku_pos_ref = _ErmittleWert<byte>(datensatz, "diku_pos_ref");
			element.diku_key_kund = _ErmittleWert<int>(datensatz, "diku_key_kund");
			element.diku_ansart = _ErmittleWert<short>(datensatz, "diku_ansart");
			// diku_key_kdap is read as int?, the only nullable value type in this mapping, so it
			// can be null.
			element.diku_key_kdap = _ErmittleWert<int?>(datensatz, "diku_key_kdap");
			element.diku_menge = _ErmittleWert<int>(datensatz, "diku_Menge");
			element.diku_bemerkung = _ErmittleWert<string>(datensatz, "diku_Bemerkung");
			element.diku_lfdnr = _ErmittleWert<short>(datensatz, "diku_lfdnr");
			element.diku_key_fili = _ErmittleWert<int>(datensatz, "diku_key_fili");
			element.diku_anlagedatum = _ErmittleWert<DateTime>(datensatz, "diku_anlagedatum");
			element.diku_editdat = _ErmittleWert<DateTime>(datensatz, "diku_editdat");
			element.diku_editor = _ErmittleWert<short>(datensatz, "diku_editor");

			// Freshly read elements start as unchanged.
			element.Status = ElementStatus.Unveraendert;

			return element;
		}
		#endregion
		#region ParameterErstellen

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Diku element)
		{
			// The sixteen parameters must cover every placeholder of the insert. They must also
			// cover the update, which uses all sixteen between its SET and WHERE clauses.
			return new[]
			{
				Abfragen.ErzeugeParameter("@DikuMandant", element.diku_mandant),
				Abfragen.ErzeugeParameter("@DikuKeyDiku", element.diku_key_diku),
				Abfragen.ErzeugeParameter("@DikuBestnr", element.diku_bestnr),
				Abfragen.ErzeugeParameter("@DikuKeyAgru", element.diku_key_agru),
				Abfragen.ErzeugeParameter("@DikuKeyAaus", element.diku_key_aaus),
				Abfragen.ErzeugeParameter("@DikuPosRef", element.diku_pos_ref),
				Abfragen.ErzeugeParameter("@DikuKeyKund", element.diku_key_kund),
				Abfragen.ErzeugeParameter("@DikuAnsart", element.diku_ansart),
				Abfragen.ErzeugeParameter("@DikuKeyKdap", element.diku_key_kdap),
				Abfragen.ErzeugeParameter("@DikuMenge", element.diku_menge),
				Abfragen.ErzeugeParameter("@DikuBemerkung", element.diku_bemerkung),
				Abfragen.ErzeugeParameter("@DikuLfdnr", element.diku_lfdnr),
				Abfragen.ErzeugeParameter("@DikuKeyFili", element.diku_key_fili),
				Abfragen.ErzeugeParameter("@DikuAnlagedatum", element.diku_anlagedatum),
				Abfragen.ErzeugeParameter("@DikuEditdat", element.diku_editdat),
				Abfragen.ErzeugeParameter("@DikuEditor", element.diku_editor)
			};
 		}

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Diku element)
		{
			// Deleting needs only the two key columns named in _SqlDelete.
			return new[] 
                {
			        Abfragen.ErzeugeParameter("@DikuMandant", element.diku_mandant),
				Abfragen.ErzeugeParameter("@DikuKeyDiku", element.diku_key_diku)
				};
		}

		protected override void _SetzeAktuelleFehlermeldungenFuer(Diku element)
		{
			// Each call replaces the earlier messages with the result of a new DikuPruefung.
			AktuelleFehlermeldungen = new DikuPruefung().Pruefe(element);
		}
		#endregion
	}
}

/*
 * Maps rows of the aukt table to Aukt objects and back by supplying the SQL text and parameter
 * arrays that the DatenMapper<Aukt> base class works with. The save, single-select and delete
 * statements use @Aukt… placeholders, and their names must match those built by the two
 * parameter-list methods. The select-all and filter-delete statements use @Mandant instead, which
 * neither builder here produces. Rows read back become elements marked unchanged, and validation
 * results come from AuktPruefung.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class AuktMapper : DatenMapper<Aukt> , IAuktMapper
	{
		#region Factory-Methoden

		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			#region SqlSelectAlle

			// The left join keeps every aukt row of the mandant even when no mwkz row matches;
			// mwkz_bez is then NULL. This is the only statement here that supplies the mwkz_bez
			// column read in ErzeugeDatenObjektAus.
			_SqlSelectAlle = @"select aukt.*, mwkz_bez from aukt left join mwkz on aukt_Key_Mwkz = mwkz_key_mwkz WHERE aukt_mandant = @Mandant";

			#endregion
		}

		protected override void _DefiniereGenerierteSqlStatements()
		{
			#region SqlSelectAlle

			// This also assigns _SqlSelectAlle, here without the mwkz join. Whichever of the two
			// definition methods runs last decides which select-all text is used.
			_SqlSelectAlle = @"SELECT *
                               FROM   dbo.aukt
                               WHERE  aukt_mandant = @Mandant";

			#endregion

			#region SqlSelectEinen

			_SqlSelectEinen = @"SELECT *
                                FROM   dbo.aukt
                                WHERE  aukt_mandant = @AuktMandant
                                AND    aukt_key_aukt = @AuktKeyAukt";

			#endregion

			#region SqlDelete

			_SqlDelete = @"DELETE FROM dbo.aukt
                           WHERE  aukt_mandant = @AuktMandant
                           AND    aukt_key_aukt = @AuktKeyAukt";

			#endregion

			#region SqlUpdate

			// Mandant and key appear only in the WHERE clause, so an update can never move a row
			// to another key.
			_SqlUpdate = @" UPDATE dbo.aukt
                           SET    aukt_Konto = @AuktKonto,
                                  aukt_bez = @AuktBez,
                                  aukt_Summierung = @AuktSummierung,
                                  aukt_editor = @AuktEditor,
                                  aukt_Editdat = @AuktEditdat,
                                  aukt_Key_Mwkz = @AuktKeyMwkz
                           WHERE  aukt_mandant = @AuktMandant
                           AND    aukt_key_aukt = @AuktKeyAukt";

			#endregion

			#region SqlInsert

			_SqlInsert = @"INSERT dbo.aukt
                           (aukt_mandant, aukt_key_aukt, aukt_Konto, aukt_bez,
                           aukt_Summierung, aukt_editor, aukt_Editdat, aukt_Key_Mwkz)
                           VALUES
                           (@AuktMandant, @AuktKeyAukt, @AuktKonto, @AuktBez,
                           @AuktSummierung, @AuktEditor, @AuktEditdat, @AuktKeyMwkz)";

			#endregion

			#region SqlDeleteFuerFilter

			_SqlDeleteFuerFilter = "DELETE FROM dbo.aukt WHERE aukt_mandant = @Mandant";

			#endregion
		}

		protected override void _PruefeSchluesselFelder(Aukt element)
		{
			// Only the mandant is checked. A mandant of 0 throws ArgumentException, while
			// aukt_key_aukt may hold any value.
			if(element.aukt_mandant <= 0)
				throw new ArgumentException();

		}
		#endregion
		#region ObjektErzeugenAus

		public override Aukt ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			Aukt element = new Aukt();

			element.aukt_mandant = _ErmittleWert<byte>(datensatz, "aukt_mandant");
			element.aukt_key_aukt = _ErmittleWert<int>(datensatz, "aukt_key_aukt");
			element.aukt_konto = _ErmittleWert<int>(datensatz, "aukt_Konto");
			element.aukt_bez = _ErmittleWert<string>(datensatz, "aukt_bez");
			element.aukt_summierung = _ErmittleWert<bool?>(datensatz, "aukt_Summierung");
			element.aukt_editor = _ErmittleWert<short>(datensatz, "aukt_editor");
			element.aukt_editdat = _ErmittleWert<DateTime>(datensatz, "aukt_Editdat");
			element.aukt_key_mwkz = _ErmittleWert<short>(datensatz, "aukt_Key_Mwkz");
			element.mwkz_bez = _ErmittleWert<string>(datensatz, "mwkz_bez");

			// Marks the freshly read element as matching the stored row.
			element.Status = ElementStatus.Unveraendert;

			return element;
		}
		#endregion
		#region ParameterErstellen

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Aukt element)
		{
			// One array serves both insert and update. It must hold all eight placeholders,
			// because each of those statements references every one of them.
			return new[]
			{
				Abfragen.ErzeugeParameter("@AuktMandant", element.aukt_mandant),
				Abfragen.ErzeugeParameter("@AuktKeyAukt", element.aukt_key_aukt),
				Abfragen.ErzeugeParameter("@AuktKonto", element.aukt_konto),
				Abfragen.ErzeugeParameter("@AuktBez", element.aukt_bez),
				Abfragen.ErzeugeParameter("@AuktSummierung", element.aukt_summierung),
				Abfragen.ErzeugeParameter("@AuktEditor", element.aukt_editor),
				Abfragen.ErzeugeParameter("@AuktEditdat", element.aukt_editdat),
				Abfragen.ErzeugeParameter("@AuktKeyMwkz", element.aukt_key_mwkz)
			};
 		}

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Aukt element)
		{
			return new[] 
                {
			        Abfragen.ErzeugeParameter("@AuktMandant", element.aukt_mandant),
				Abfragen.ErzeugeParameter("@AuktKeyAukt", element.aukt_key_aukt)
				};
		}

		protected override void _SetzeAktuelleFehlermeldungenFuer(Aukt element)
		{
			// Replaces the previous messages with a fresh AuktPruefung result rather than adding
			// to them.
			AktuelleFehlermeldungen = new AuktPruefung().Pruefe(element);
		}
		#endregion
	}
}

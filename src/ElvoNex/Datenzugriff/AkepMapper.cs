/*
 * Maps rows of dbo.akep to Akep objects and back, following the same pattern as the akvk mapper.
 * The statement hooks fill the inherited SQL fields, and the record reader builds an Akep marked
 * unchanged. Saving binds all seven columns, while deletion binds the two key columns. A mandant
 * of 0 or less is rejected, and AkepPruefung supplies the error messages.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class AkepMapper : DatenMapper<Akep>, IAkepMapper
	{
		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			_SqlSelectKurzliste = "SELECT akep_mandant FROM dbo.akep WHERE akep_mandant = @Mandant";
		}

		protected override void _DefiniereGenerierteSqlStatements()
		{
			// No statement here filters on a deletion date. Select-all therefore returns every
			// akep row of the mandant, and bulk delete removes all of them.
			_SqlSelectAlle = "SELECT * FROM dbo.akep WHERE akep_mandant = @Mandant";
			_SqlSelectEinen = @"SELECT * FROM akep WHERE akep_mandant = @AkepMandant   AND akep_key_akep = @AkepKeyAkep";
			_SqlDelete = @"DELETE FROM akep WHERE akep_mandant = @AkepMandant   AND akep_key_akep = @AkepKeyAkep";
			// Updates the bound, rounding and deduction values plus the editor data; mandant and
			// key only locate the row.
			_SqlUpdate = @" UPDATE akep    SET akep_bis_vk = @AkepBisVk,        akep_rundung = @AkepRundung,        akep_abzug = @AkepAbzug,        akep_editor = @AkepEditor,        akep_editdat = @AkepEditdat WHERE akep_mandant = @AkepMandant   AND akep_key_akep = @AkepKeyAkep";
			_SqlInsert = @"INSERT akep (akep_mandant, akep_key_akep, akep_bis_vk, akep_rundung,   akep_abzug, akep_editor, akep_editdat) VALUES (@AkepMandant, @AkepKeyAkep, @AkepBisVk, @AkepRundung,   @AkepAbzug, @AkepEditor, @AkepEditdat)";
			_SqlDeleteFuerFilter = "DELETE FROM akep WHERE akep_mandant = @Mandant";
		}

		protected override void _PruefeSchluesselFelder(Akep element)
		{
		  // Only the mandant is checked. For example, mandant 0 throws ArgumentException, while a
		  // key of 0 passes.
		  if (element.akep_mandant <= 0)
		  {
		      throw new ArgumentException();
		  }
		}

		public override Akep ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			Akep akep = new Akep();

			akep.akep_mandant = _ErmittleWert<byte>(datensatz, "akep_mandant");
			akep.akep_key_akep = _ErmittleWert<int>(datensatz, "akep_key_akep");
			akep.akep_bis_vk = _ErmittleWert<decimal>(datensatz, "akep_bis_vk");
			akep.akep_rundung = _ErmittleWert<byte>(datensatz, "akep_rundung");
			akep.akep_abzug = _ErmittleWert<decimal>(datensatz, "akep_abzug");
			akep.akep_editor = _ErmittleWert<short>(datensatz, "akep_editor");
			akep.akep_editdat = _ErmittleWert<DateTime>(datensatz, "akep_editdat");
			// Marks the object as unchanged because its values match the stored row.
			akep.Status = ElementStatus.Unveraendert;

			return akep;
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Akep element)
		{
			// The same seven parameters feed _SqlInsert, which uses all of them, and _SqlUpdate,
			// which uses five in SET and the two keys in WHERE.
			return new IDataParameter[]
				{
				Abfragen.ErzeugeParameter("@AkepMandant", element.akep_mandant),
				Abfragen.ErzeugeParameter("@AkepKeyAkep", element.akep_key_akep),
				Abfragen.ErzeugeParameter("@AkepBisVk", element.akep_bis_vk),
				Abfragen.ErzeugeParameter("@AkepRundung", element.akep_rundung),
				Abfragen.ErzeugeParameter("@AkepAbzug", element.akep_abzug),
				Abfragen.ErzeugeParameter("@AkepEditor", element.akep_editor),
				Abfragen.ErzeugeParameter("@AkepEditdat", element.akep_editdat)
				};
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Akep element)
		{
			return new IDataParameter[]
				   {
				       Abfragen.ErzeugeParameter("@AkepMandant", element.akep_mandant),
				       Abfragen.ErzeugeParameter("@AkepKeyAkep", element.akep_key_akep),

				   };
		}

        protected override void _SetzeAktuelleFehlermeldungenFuer(Akep element)
        {
            AktuelleFehlermeldungen = new AkepPruefung().Pruefe(element);
        }
    }
}

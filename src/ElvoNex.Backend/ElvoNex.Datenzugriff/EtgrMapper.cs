/*
 * Maps etgr rows to Etgr objects and back for the DatenMapper<Etgr> base class, and adds an
 * existence check by mandant, category and label text. The generated statements address rows by
 * mandant, etgr_key_etgr and etgr_kategorie. The additional-statement method assigns its own
 * insert and update, so the text used for _SqlInsert and _SqlUpdate depends on which definition
 * method runs last. The existence check builds its own @Mandant, @Kategorie and
 * @EtikettBezeichnung parameters and runs a one-row query. Validation messages come from
 * EtgrPruefung.
 */
using System;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class EtgrMapper : DatenMapper<Etgr> , IEtgrMapper
	{
		#region Factory-Methoden

		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			#region SqlSelectKurzliste

			_SqlSelectKurzliste = @"SELECT etgr_mandant
                                    FROM   dbo.etgr
                                    WHERE  etgr_mandant = @Mandant";

		    // This insert leaves out etgr_key_etgr, so the @EtgrKeyEtgr value in the save array
		    // has no placeholder here.
		    _SqlInsert = @"INSERT dbo.etgr
                           (etgr_mandant, etgr_kategorie, etgr_bez,
                           etgr_lfdnr, etgr_groesse, etgr_editor, etgr_editdat)
                           VALUES
                           (@EtgrMandant, @EtgrKategorie, @EtgrBez,
                           @EtgrLfdnr, @EtgrGroesse, @EtgrEditor, @EtgrEditdat)";

            // Finds the row by mandant, lfdnr, category and label instead of by etgr_key_etgr.
            // Because etgr_bez and etgr_lfdnr appear in both SET and WHERE with the same
            // parameter, only size, editor and edit date can actually change.
            _SqlUpdate = @" UPDATE dbo.etgr
                           SET    etgr_bez = @EtgrBez,
                                  etgr_lfdnr = @EtgrLfdnr,
                                  etgr_groesse = @EtgrGroesse,
                                  etgr_editor = @EtgrEditor,
                                  etgr_editdat = @EtgrEditdat
                           WHERE  etgr_mandant = @EtgrMandant
                           AND    etgr_lfdnr = @EtgrLfdnr
                           AND    etgr_kategorie = @EtgrKategorie
                           AND    etgr_bez = @EtgrBez";

			#endregion
		}

        /// <summary>
        /// Returns true when the query yields at least one row. TOP 1 1 stops after the first match
        /// and carries no column data beyond the fact that a row exists. For example, a label
        /// stored for the mandant under the same category gives true, while the same label under
        /// another category gives false.
        /// </summary>
        public bool PruefeObEtgrEintragExistiert(ServerParameter serverParameter, string kategorie, string etikettBezeichnung)
        {
            IDataParameter[] parameterListe = _ErstelleParameterListeFuerSelectAufKategorieUndBezeichnung(serverParameter, kategorie, etikettBezeichnung);

           var etgrListe =  _FuehreSqlStatementAus(serverParameter, parameterListe, "SELECT TOP 1 1 FROM dbo.etgr WHERE etgr_mandant = @Mandant AND etgr_kategorie = @Kategorie AND etgr_bez = @EtikettBezeichnung");

            return etgrListe.Any();
        }

        /// <summary>
        /// These names must match the placeholders of the existence query exactly. The mandant
        /// comes from the server parameters, not from an element.
        /// </summary>
        protected IDataParameter[] _ErstelleParameterListeFuerSelectAufKategorieUndBezeichnung(ServerParameter serverParameter, string kategorie, string etikettBezeichnung)
        {
            var parameterListe = new[]
            {
				Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@Kategorie", kategorie),
                Abfragen.ErzeugeParameter("@EtikettBezeichnung", etikettBezeichnung)
            };

            return parameterListe;
        }

		protected override void _DefiniereGenerierteSqlStatements()
		{
			#region SqlSelectAlle

			_SqlSelectAlle = @"SELECT *
                               FROM   dbo.etgr
                               WHERE  etgr_mandant = @Mandant";

			#endregion

			#region SqlSelectEinen

			// The category is part of the row address next to the numeric key, and
			// _PruefeSchluesselFelder rejects a blank category.
			_SqlSelectEinen = @"SELECT *
                                FROM   dbo.etgr
                                WHERE  etgr_mandant = @EtgrMandant
                                AND    etgr_key_etgr = @EtgrKeyEtgr
                                AND    etgr_kategorie = @EtgrKategorie";

			#endregion

			#region SqlDelete

			_SqlDelete = @"DELETE FROM dbo.etgr
                           WHERE  etgr_mandant = @EtgrMandant
                           AND    etgr_key_etgr = @EtgrKeyEtgr
                           AND    etgr_kategorie = @EtgrKategorie";

			#endregion

			#region SqlUpdate

			// Replaces the update from the additional statements if this method runs after it.
			// This version is keyed by etgr_key_etgr, so the label and the running number can
			// change here.
			_SqlUpdate = @" UPDATE dbo.etgr
                           SET    etgr_bez = @EtgrBez,
                                  etgr_lfdnr = @EtgrLfdnr,
                                  etgr_groesse = @EtgrGroesse,
                                  etgr_editor = @EtgrEditor,
                                  etgr_editdat = @EtgrEditdat
                           WHERE  etgr_mandant = @EtgrMandant
                           AND    etgr_key_etgr = @EtgrKeyEtgr
                           AND    etgr_kategorie = @EtgrKategorie";

			#endregion

			#region SqlDeleteFuerFilter

			_SqlDeleteFuerFilter = "DELETE FROM dbo.etgr WHERE etgr_mandant = @Mandant";

			#endregion
		}

		protected override void _PruefeSchluesselFelder(Etgr element)
		{
			// Throws ArgumentException for a mandant of 0, or for a category that is null, empty
			// or only whitespace such as "  ".
			if(element.etgr_mandant <= 0 || string.IsNullOrWhiteSpace(element.etgr_kategorie))
				throw new ArgumentException();

		}
		#endregion
		#region ObjektErzeugenAus

		public override Etgr ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			Etgr element = new Etgr();

			element.etgr_mandant = _ErmittleWert<byte>(datensatz, "etgr_mandant");
			element.etgr_key_etgr = _ErmittleWert<int>(datensatz, "etgr_key_etgr");
			element.etgr_kategorie = _ErmittleWert<string>(datensatz, "etgr_kategorie");
			element.etgr_bez = _ErmittleWert<string>(datensatz, "etgr_bez");
			element.etgr_lfdnr = _ErmittleWert<byte>(datensatz, "etgr_lfdnr");
			element.etgr_groesse = _ErmittleWert<string>(datensatz, "etgr_groesse");
			element.etgr_editor = _ErmittleWert<short>(datensatz, "etgr_editor");
			element.etgr_editdat = _ErmittleWert<DateTime>(datensatz, "etgr_editdat");

			element.Status = ElementStatus.Unveraendert;

			return element;
		}
		#endregion
		#region ParameterErstellen

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Etgr element)
		{
			return new[]
			{
				Abfragen.ErzeugeParameter("@EtgrMandant", element.etgr_mandant),
				Abfragen.ErzeugeParameter("@EtgrKeyEtgr", element.etgr_key_etgr),
				Abfragen.ErzeugeParameter("@EtgrKategorie", element.etgr_kategorie),
				Abfragen.ErzeugeParameter("@EtgrBez", element.etgr_bez),
				Abfragen.ErzeugeParameter("@EtgrLfdnr", element.etgr_lfdnr),
				Abfragen.ErzeugeParameter("@EtgrGroesse", element.etgr_groesse),
				Abfragen.ErzeugeParameter("@EtgrEditor", element.etgr_editor),
				Abfragen.ErzeugeParameter("@EtgrEditdat", element.etgr_editdat)
			};
 		}

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Etgr element)
		{
			// Deleting binds the three key values used by _SqlDelete.
			return new[] 
                {
			        Abfragen.ErzeugeParameter("@EtgrMandant", element.etgr_mandant),
				Abfragen.ErzeugeParameter("@EtgrKeyEtgr", element.etgr_key_etgr),
				Abfragen.ErzeugeParameter("@EtgrKategorie", element.etgr_kategorie)
				};
		}

		protected override void _SetzeAktuelleFehlermeldungenFuer(Etgr element)
		{
			// Replaces earlier messages with a fresh EtgrPruefung result.
			AktuelleFehlermeldungen = new EtgrPruefung().Pruefe(element);
		}
		#endregion
	}
}

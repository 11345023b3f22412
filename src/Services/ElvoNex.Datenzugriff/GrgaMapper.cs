/*
 * Maps rows of dbo.grga, keyed by mandant and a text code in grga_gg, to Grga objects and back on
 * the DatenMapper base class. _DefiniereGenerierteSqlStatements fills the statement fields,
 * including a delete of all rows of one mandant; no additional statements are defined. Rows become
 * objects in ErzeugeDatenObjektAus. The key check, both parameter lists and the validation hook
 * serve the base class's save and delete.
 */
using GlobaleDefinitionen;
using System;
using System.Data;

namespace ElvoNex.Datenzugriff {
    /// <summary>
    /// Mapper-Klasse für alle Datenbankoperationen für Groessengänge auf die Datenbank.
    /// Auf der Basis der DatenMapper-Klasse wird diese Klasse Grgabezogen 
    /// implementiert. Datentypenumwandlungen und sonstige notwendige
    /// Datenstrukturkonvertierungen werden in dieser Klasse auch 
    /// berücksichtigt. 
    /// </summary>
    public class GrgaMapper : DatenMapper<Grga>, IGrgaMapper
    {
        /// <summary>
        /// Methode zum Generieren der Standard-SQL-Statements innerhalb eines
        /// Mappers der für eine Tabelle aufgesetzt wird. 
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
		{
            // All rows of one mandant, bound through @Mandant, a name neither parameter list below
            // supplies.
            _SqlSelectAlle = @"SELECT * FROM dbo.grga WHERE grga_mandant = @Mandant";

            // Keyed by mandant and grga_gg, using the names from
            // _ErstelleParameterListeFuerLoeschung.
            _SqlSelectEinen = @"SELECT * FROM dbo.grga WHERE grga_mandant = @GrgaMandant   AND grga_gg = @GrgaGg";

            _SqlDelete = @"DELETE FROM dbo.grga WHERE grga_mandant = @GrgaMandant   AND grga_gg = @GrgaGg";

            // Seven non-key columns are updated, among them grga_ref_gg and grga_gg_herkunft;
            // mandant and grga_gg stay in WHERE and cannot change.
            _SqlUpdate = @" UPDATE dbo.grga    SET grga_bez = @GrgaBez,        grga_ref_gg = @GrgaRefGg,        grga_aenderbar = @GrgaAenderbar,        grga_editor = @GrgaEditor,        grga_editdat = @GrgaEditdat,        grga_Kurz = @GrgaKurz,        grga_gg_herkunft = @GrgaGgHerkunft WHERE grga_mandant = @GrgaMandant   AND grga_gg = @GrgaGg";

            // Inserts all nine columns, the key pair first.
            _SqlInsert = @"INSERT dbo.grga (grga_mandant, grga_gg, grga_bez, grga_ref_gg,   grga_aenderbar, grga_editor, grga_editdat, grga_Kurz,   grga_gg_herkunft) VALUES (@GrgaMandant, @GrgaGg, @GrgaBez, @GrgaRefGg,   @GrgaAenderbar, @GrgaEditor, @GrgaEditdat, @GrgaKurz,   @GrgaGgHerkunft)";

            // Removes every row of one mandant at once, bound through @Mandant.
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.grga WHERE grga_mandant = @Mandant";
		}

		protected override void _PruefeSchluesselFelder(Grga element)
        {
            // The mandant must be positive and grga_gg must hold non-whitespace text; otherwise
            // ArgumentException is thrown.
            if (element.grga_mandant <= 0 || string.IsNullOrWhiteSpace(element.grga_gg))
            {
                throw new ArgumentException();
            }
        }

		public override Grga ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
            // grga_aenderbar is read as bool?, so the flag may be absent; the short name comes
            // from column grga_Kurz into property grga_kurz.
            var grga = new Grga()
                    {
                        grga_mandant = _ErmittleWert<byte>(datensatz,"grga_mandant"),
                        grga_gg = _ErmittleWert<string>(datensatz,"grga_gg"),
                        grga_bez = _ErmittleWert<string>(datensatz,"grga_bez"),
                        grga_ref_gg = _ErmittleWert<string>(datensatz,"grga_ref_gg"),
                        grga_aenderbar = _ErmittleWert<bool?>(datensatz,"grga_aenderbar"),
                        grga_editor = _ErmittleWert<short>(datensatz,"grga_editor"),
                        grga_editdat = _ErmittleWert<DateTime>(datensatz,"grga_editdat"),
                        grga_kurz = _ErmittleWert<string>(datensatz,"grga_Kurz"),
                        grga_gg_herkunft = _ErmittleWert<string>(datensatz,"grga_gg_herkunft")
                    };

            // The object read from the row is marked Aktuell before it is returned.
            grga.Status = ElementStatus.Aktuell;
            return grga;
		}

		/// <summary>
		/// Covers every placeholder of _SqlInsert and _SqlUpdate, the key pair included for the
		/// update's WHERE.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Grga element)
		{
            // Achtung: Die Reihenfolge der auf zugeben Parameter ist ohne Bedeutung
            //          Da für SqlServer die Zuordnung mittels Parameternamen durchgeführt wird.
            return new IDataParameter[]
                   {
                        Abfragen.ErzeugeParameter("@GrgaMandant", element.grga_mandant),
                        Abfragen.ErzeugeParameter("@GrgaGg", element.grga_gg),
                        Abfragen.ErzeugeParameter("@GrgaBez", element.grga_bez),
                        Abfragen.ErzeugeParameter("@GrgaRefGg", element.grga_ref_gg),
                        Abfragen.ErzeugeParameter("@GrgaAenderbar", element.grga_aenderbar),
                        Abfragen.ErzeugeParameter("@GrgaEditor", element.grga_editor),
                        Abfragen.ErzeugeParameter("@GrgaEditdat", element.grga_editdat),
                        Abfragen.ErzeugeParameter("@GrgaKurz", element.grga_kurz),
                        Abfragen.ErzeugeParameter("@GrgaGgHerkunft", element.grga_gg_herkunft)
                    };
        }

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Grga element)
		{
            // Only the two key values, matching _SqlDelete and _SqlSelectEinen.
            return new IDataParameter[]
                   {
                        Abfragen.ErzeugeParameter("@GrgaMandant", element.grga_mandant),
                        Abfragen.ErzeugeParameter("@GrgaGg", element.grga_gg)

                    };
        }

		protected override void _SetzeAktuelleFehlermeldungenFuer(Grga element)
		{
            // A new GrgaPruefung runs on each call, and its result replaces the previous messages.
            AktuelleFehlermeldungen = new GrgaPruefung().Pruefe(element);
        }
	}
}

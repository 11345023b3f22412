/*
 * Maps rows of dbo.furn, keyed by mandant and a furnitur number, to Furn objects and back on the
 * DatenMapper base class. The Definiere overrides fill the statement fields, including a short
 * list and a delete of all rows of one mandant. ErzeugeDatenObjektAus builds objects from rows,
 * and the key check, both parameter lists and the validation hook serve the base class's save and
 * delete. furn_key_mwkz and furn_praedat are read into nullable types.
 */
using GlobaleDefinitionen;
using System;
using System.Data;

namespace ElvoNex.Datenzugriff {
    /// <summary>
    /// Mapper-Klasse für alle Datenbankoperationen für Furnituren auf die Datenbank.
    /// Auf der Basis der DatenMapper-Klasse wird diese Klasse Furnbezogen 
    /// implementiert. Datentypenumwandlungen und sonstige notwendige
    /// Datenstrukturkonvertierungen werden in dieser Klasse auch 
    /// berücksichtigt. 
    /// </summary>
    public class FurnMapper : DatenMapper<Furn>, IFurnMapper
    {
        /// <summary>
        /// Methode zum Aufsetzen der speziellen SQL-Statements innerhalb eines
        /// Mappers der für eine Tabelle aufgesetzt wird. 
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
		{
            // Reads only the mandant column of each of the mandant's rows.
            _SqlSelectKurzliste = @"SELECT furn_mandant FROM dbo.furn WHERE furn_mandant = @Mandant";
        }

        /// <summary>
        /// Methode zum Generieren der Standard-SQL-Statements innerhalb eines
        /// Mappers der für eine Tabelle aufgesetzt wird. 
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
		{
            // All rows of one mandant, bound through @Mandant, a name neither parameter list below
            // supplies.
            _SqlSelectAlle = @"SELECT * FROM dbo.furn WHERE furn_mandant = @Mandant";

            // Keyed by mandant and furnitur number, using the names from
            // _ErstelleParameterListeFuerLoeschung.
            _SqlSelectEinen = @"SELECT * FROM dbo.furn WHERE furn_mandant = @FurnMandant   AND furn_furnitur = @FurnFurnitur";

            _SqlDelete = @"DELETE FROM dbo.furn WHERE furn_mandant = @FurnMandant   AND furn_furnitur = @FurnFurnitur";

            // Updates the seven non-key columns; the key pair stays in WHERE and cannot change.
            _SqlUpdate = @" UPDATE dbo.furn    SET furn_bez = @FurnBez,        furn_key_mwkz = @FurnKeyMwkz,        furn_praemie = @FurnPraemie,        furn_praedat = @FurnPraedat,        furn_editor = @FurnEditor,        furn_editdat = @FurnEditdat,        furn_service = @FurnService WHERE furn_mandant = @FurnMandant   AND furn_furnitur = @FurnFurnitur";

            // Inserts all nine columns, the key pair first.
            _SqlInsert = @"INSERT dbo.furn (furn_mandant, furn_furnitur, furn_bez, furn_key_mwkz,   furn_praemie, furn_praedat, furn_editor, furn_editdat,   furn_service) VALUES (@FurnMandant, @FurnFurnitur, @FurnBez, @FurnKeyMwkz,   @FurnPraemie, @FurnPraedat, @FurnEditor, @FurnEditdat,   @FurnService)";

            // Removes every row of one mandant at once, bound through @Mandant like the select of
            // all rows.
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.furn WHERE furn_mandant = @Mandant";
		}

		protected override void _PruefeSchluesselFelder(Furn element)
        {
            // Both key values must be positive, so furnitur number 0 is rejected as well as
            // mandant 0; either case throws ArgumentException.
            if (element.furn_mandant <= 0 || element.furn_furnitur <= 0)
            {
                throw new ArgumentException();
            }
        }

		public override Furn ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
            // Both key columns are read as byte, which limits them to 0 through 255; furn_key_mwkz
            // and furn_praedat are read as nullable types.
            var furn = new Furn()
                    {
                        furn_mandant = _ErmittleWert<byte>(datensatz,"furn_mandant"),
                        furn_furnitur = _ErmittleWert<byte>(datensatz,"furn_furnitur"),
                        furn_bez = _ErmittleWert<string>(datensatz,"furn_bez"),
                        furn_key_mwkz = _ErmittleWert<short?>(datensatz,"furn_key_mwkz"),
                        furn_praemie = _ErmittleWert<string>(datensatz,"furn_praemie"),
                        furn_praedat = _ErmittleWert<DateTime?>(datensatz,"furn_praedat"),
                        furn_editor = _ErmittleWert<short>(datensatz,"furn_editor"),
                        furn_editdat = _ErmittleWert<DateTime>(datensatz,"furn_editdat"),
                        furn_service = _ErmittleWert<bool>(datensatz,"furn_service")
                    };

            // The object read from the row is marked Aktuell before it is returned.
            furn.Status = ElementStatus.Aktuell;
            return furn;
		}

		/// <summary>
		/// Covers every placeholder of _SqlInsert and _SqlUpdate, the nullable values and the key
		/// pair for the update's WHERE included.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Furn element)
		{
            // Achtung: Die Reihenfolge der auf zugeben Parameter ist ohne Bedeutung
            //          Da für SqlServer die Zuordnung mittels Parameternamen durchgeführt wird.
            return new IDataParameter[]
                   {
                        Abfragen.ErzeugeParameter("@FurnMandant", element.furn_mandant),
                        Abfragen.ErzeugeParameter("@FurnFurnitur", element.furn_furnitur),
                        Abfragen.ErzeugeParameter("@FurnBez", element.furn_bez),
                        Abfragen.ErzeugeParameter("@FurnKeyMwkz", element.furn_key_mwkz),
                        Abfragen.ErzeugeParameter("@FurnPraemie", element.furn_praemie),
                        Abfragen.ErzeugeParameter("@FurnPraedat", element.furn_praedat),
                        Abfragen.ErzeugeParameter("@FurnEditor", element.furn_editor),
                        Abfragen.ErzeugeParameter("@FurnEditdat", element.furn_editdat),
                        Abfragen.ErzeugeParameter("@FurnService", element.furn_service)
                    };
        }

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Furn element)
		{
            // Only the two key values, matching _SqlDelete and _SqlSelectEinen.
            return new IDataParameter[]
                   {
                        Abfragen.ErzeugeParameter("@FurnMandant", element.furn_mandant),
                        Abfragen.ErzeugeParameter("@FurnFurnitur", element.furn_furnitur)

                    };
        }

		/// <summary>
		/// A new FurnPruefung runs on each call, and its result replaces the previous messages.
		/// </summary>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Furn element)
		{
            AktuelleFehlermeldungen = new FurnPruefung().Pruefe(element);
        }
	}
}

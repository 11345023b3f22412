/*
 * Maps rows of dbo.funt to Funt objects and back on the DatenMapper base class. No statement here
 * filters by mandant. A row is identified by four text columns, funt_funt, funt_fhpt, funt_ferl
 * and funt_fkat, which the key check, the keyed statements and the delete parameter list all use
 * together. Two public methods run their own SELECT through _HoleElementeFuer and wrap the result
 * in a new ObservableCollection: one returns all rows sorted, the other distinct pairs of code and
 * description.
 */
using GlobaleDefinitionen;
using System;
using System.Collections.ObjectModel;
using System.Data;

namespace ElvoNex.Datenzugriff {
    /// <summary>
    /// Mapper-Klasse für alle Datenbankoperationen für Funkto auf die Datenbank.
    /// Auf der Basis der DatenMapper-Klasse wird diese Klasse Funtobezogen 
    /// implementiert. Datentypenumwandlungen und sonstige notwendige
    /// Datenstrukturkonvertierungen werden in dieser Klasse auch 
    /// berücksichtigt. 
    /// </summary>
    public class FuntMapper : DatenMapper<Funt>, IFuntMapper
    {

		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
            // The short list reads every row and column of the table, unsorted and without a
            // mandant filter.
            _SqlSelectKurzliste = "SELECT * FROM dbo.funt ";
		}

        public ObservableCollection<Funt> HoleAlleSortiert(ServerParameter serverParameter)
        {
            // Sorts by funt_fkat first and funt_funt last. null is passed as the parameter list
            // because the statement has no placeholders.
            return new ObservableCollection<Funt>(_HoleElementeFuer(serverParameter, "SELECT * FROM dbo.funt ORDER BY funt_fkat, funt_ferl, funt_fhpt, funt_funt", null));
        }

        public ObservableCollection<Funt> HoleAlleSortiertDistinct(ServerParameter serverParameter)
        {
            // Returns one row per distinct pair of code and description, ordered by code; a code
            // stored with two different descriptions appears twice.
            return new ObservableCollection<Funt>(_HoleElementeFuer(serverParameter, "SELECT DISTINCT funt_funt, funt_Bez FROM dbo.funt ORDER BY funt_funt", null));
        }

        /// <summary>
        /// Methode zum Generieren der Standard-SQL-Statements innerhalb eines
        /// Mappers der für eine Tabelle aufgesetzt wird. 
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
		{
            // Reads the whole table; unlike the keyed statements it has no placeholders.
            _SqlSelectAlle = @"SELECT * FROM dbo.funt ";

            _SqlSelectEinen = @"SELECT * FROM dbo.funt WHERE funt_funt = @FuntFunt   AND funt_fhpt = @FuntFhpt   AND funt_ferl = @FuntFerl   AND funt_fkat = @FuntFkat";

            // All four key columns must match; their placeholder names are the ones
            // _ErstelleParameterListeFuerLoeschung supplies.
            _SqlDelete = @"DELETE FROM dbo.funt WHERE funt_funt = @FuntFunt   AND funt_fhpt = @FuntFhpt   AND funt_ferl = @FuntFerl   AND funt_fkat = @FuntFkat";

            // Sets description, editor and edit date only; the four key columns stay in WHERE and
            // cannot be changed by an update.
            _SqlUpdate = @" UPDATE dbo.funt    SET funt_Bez = @FuntBez,        funt_editor = @FuntEditor,        funt_editdat = @FuntEditdat WHERE funt_funt = @FuntFunt   AND funt_fhpt = @FuntFhpt   AND funt_ferl = @FuntFerl   AND funt_fkat = @FuntFkat";

            // Inserts all seven columns, the four key columns first.
            _SqlInsert = @"INSERT dbo.funt (funt_funt, funt_fhpt, funt_ferl, funt_fkat,   funt_Bez, funt_editor, funt_editdat) VALUES (@FuntFunt, @FuntFhpt, @FuntFerl, @FuntFkat,   @FuntBez, @FuntEditor, @FuntEditdat)";
		}

		protected override void _PruefeSchluesselFelder(Funt element)
        {
            // Each of the four key parts must hold non-whitespace text; otherwise an
            // ArgumentException without a message is thrown.
            if (string.IsNullOrWhiteSpace(element.funt_funt) || string.IsNullOrWhiteSpace(element.funt_fhpt) || string.IsNullOrWhiteSpace(element.funt_ferl) || string.IsNullOrWhiteSpace(element.funt_fkat))
            {
                throw new ArgumentException();
            }
        }

		/// <summary>
		/// The description is read from column funt_Bez, as spelled in the SQL, into the property
		/// funt_bez.
		/// </summary>
		public override Funt ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
            var funt = new Funt()
                    {
                        funt_funt = _ErmittleWert<string>(datensatz,"funt_funt"),
                        funt_fhpt = _ErmittleWert<string>(datensatz,"funt_fhpt"),
                        funt_ferl = _ErmittleWert<string>(datensatz,"funt_ferl"),
                        funt_fkat = _ErmittleWert<string>(datensatz,"funt_fkat"),
                        funt_bez = _ErmittleWert<string>(datensatz,"funt_Bez"),
                        funt_editor = _ErmittleWert<short>(datensatz,"funt_editor"),
                        funt_editdat = _ErmittleWert<DateTime>(datensatz,"funt_editdat")
                    };

            // The object read from the row is marked Aktuell before it is returned.
            funt.Status = ElementStatus.Aktuell;
            return funt;
		}

		/// <summary>
		/// One list covers every placeholder of _SqlInsert and _SqlUpdate, the four key values
		/// included since the update needs them in WHERE.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Funt element)
		{
            // Achtung: Die Reihenfolge der auf zugeben Parameter ist ohne Bedeutung
            //          Da für SqlServer die Zuordnung mittels Parameternamen durchgeführt wird.
            return new IDataParameter[]
                   {
                        Abfragen.ErzeugeParameter("@FuntFunt", element.funt_funt),
                        Abfragen.ErzeugeParameter("@FuntFhpt", element.funt_fhpt),
                        Abfragen.ErzeugeParameter("@FuntFerl", element.funt_ferl),
                        Abfragen.ErzeugeParameter("@FuntFkat", element.funt_fkat),
                        Abfragen.ErzeugeParameter("@FuntBez", element.funt_bez),
                        Abfragen.ErzeugeParameter("@FuntEditor", element.funt_editor),
                        Abfragen.ErzeugeParameter("@FuntEditdat", element.funt_editdat)
                    };
        }

		/// <summary>
		/// Only the four key values, matching the placeholders of _SqlDelete and _SqlSelectEinen.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Funt element)
		{
            return new IDataParameter[]
                   {
                        Abfragen.ErzeugeParameter("@FuntFunt", element.funt_funt),
                        Abfragen.ErzeugeParameter("@FuntFhpt", element.funt_fhpt),
                        Abfragen.ErzeugeParameter("@FuntFerl", element.funt_ferl),
                        Abfragen.ErzeugeParameter("@FuntFkat", element.funt_fkat)

                    };
        }

		/// <summary>
		/// Each call runs a new FuntPruefung and replaces the previous messages.
		/// </summary>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Funt element)
		{
            AktuelleFehlermeldungen = new FuntPruefung().Pruefe(element);
        }
	}
}

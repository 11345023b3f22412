/*
 * Maps table dbo.fkat, keyed by the text column fkat_fkat, to Fkat objects and back to command
 * parameters, with two extra reads sorted by that key.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff {
	/// <summary>
	/// Mapper zur Behandlung der Datenzugriffe auf die Tabelle fkat
	/// </summary>
	public class FkatMapper : DatenMapper<Fkat>, IFkatMapper {

		protected override void _DefiniereZusaetzlicheSqlStatements() {
			// The short list reads the whole table, like _SqlSelectAlle.
			_SqlSelectKurzliste = "SELECT * FROM dbo.fkat ";

		}
		public ObservableCollection<Fkat> HoleAlleSortiert(ServerParameter serverParameter) {
			// Sends no parameters, so the whole table is read with no tenant filter, and the list
			// is wrapped in a new ObservableCollection.
			return new ObservableCollection<Fkat>(_HoleElementeFuer(serverParameter, "SELECT * FROM dbo.fkat ORDER BY fkat_fkat", null));
		}
		public ObservableCollection<Fkat> HoleAlleSortiertDistinct(ServerParameter serverParameter) {
			// Returns only key and description, so DISTINCT removes rows that agree in both.
			return new ObservableCollection<Fkat>(_HoleElementeFuer(serverParameter, "SELECT DISTINCT fkat_fkat, fkat_Bez FROM dbo.fkat ORDER BY fkat_fkat", null));
		}

		#region Von System generierte Methoden

		protected override void _DefiniereGenerierteSqlStatements() {
			_SqlSelectAlle = @"SELECT * FROM dbo.fkat ";
			_SqlSelectEinen = "SELECT * FROM dbo.fkat" +
" WHERE fkat_fkat = @FkatFkat";
			_SqlDelete = @"DELETE FROM dbo.fkat WHERE fkat_fkat = @FkatFkat";
			_SqlUpdate = " UPDATE dbo.fkat " +
"   SET fkat_Bez = @FkatBez, " +
"       fkat_editor = @FkatEditor, " +
"       fkat_editdat = @FkatEditdat" +
" WHERE fkat_fkat = @FkatFkat";
			_SqlInsert = "INSERT dbo.fkat " +
"(fkat_fkat, fkat_Bez, fkat_editor, fkat_editdat) " +
"VALUES " +
"(@FkatFkat, @FkatBez, @FkatEditor, @FkatEditdat)";
		}

		/// <summary>
		/// Rejects a key that is null, empty or only whitespace.
		/// </summary>
		protected override void _PruefeSchluesselFelder(Fkat element) {
			if (string.IsNullOrWhiteSpace(element.fkat_fkat)) {
				throw new ArgumentException();
			}
		}

		public override Fkat ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz) {
			Fkat element = new Fkat();
			element.fkat_fkat = _ErmittleWert<string>(datensatz, "fkat_fkat");
			element.fkat_bez = _ErmittleWert<string>(datensatz, "fkat_Bez");
			element.fkat_editor = _ErmittleWert<short>(datensatz, "fkat_editor");
			element.fkat_editdat = _ErmittleWert<DateTime>(datensatz, "fkat_editdat");
			// Set last so the element leaves the mapper as unchanged.
			element.Status = ElementStatus.Unveraendert;
			return element;
		}

		/// <summary>
		/// Serves both _SqlInsert and _SqlUpdate, which use the same four names.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Fkat element) {
			return new IDataParameter[] { 
				Abfragen.ErzeugeParameter("@FkatFkat", element.fkat_fkat),
				Abfragen.ErzeugeParameter("@FkatBez", element.fkat_bez),
				Abfragen.ErzeugeParameter("@FkatEditor", element.fkat_editor),
				Abfragen.ErzeugeParameter("@FkatEditdat", element.fkat_editdat)};
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Fkat element) {
			return new IDataParameter[] { 
				Abfragen.ErzeugeParameter("@FkatFkat", element.fkat_fkat)
 };
		}

		protected override void _SetzeAktuelleFehlermeldungenFuer(Fkat element) {
			AktuelleFehlermeldungen = new FkatPruefung().Pruefe(element);
		}

		#endregion Von System generierte Methoden
	}

}

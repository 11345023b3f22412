using System;
using System.Data;
using System.Globalization;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff {
	/// <summary>
	/// Mapper-Klasse für das Tief-Objekt.
	/// </summary>
	public class TiefMapper : DatenMapper<Tief>, ITiefMapper {
		string _SqlSelectMaxKennzeichen;

		protected override void _DefiniereZusaetzlicheSqlStatements() {
			this._SqlSelectKurzliste = @"SELECT tief_mandant FROM dbo.tief WHERE tief_mandant = @Mandant";
			// Finds the smallest purely numeric code below 999999 whose successor is still free
			// for this client. With codes "1", "2" and "4" the query yields 2 and the method
			// returns "3". Codes with letters are never considered. Numbers below the lowest
			// existing code are not offered: with only "7" present the result is "8". The limit
			// 999999 keeps the successor within the six characters of the VARCHAR(6) comparison.
			this._SqlSelectMaxKennzeichen =
@"
SELECT ISNULL(MIN(CONVERT(INT, tief_tief)), 0)     
  FROM dbo.tief
 WHERE tief_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', tief_tief) = 0  
   AND (PATINDEX('%[A-Za-z]%', tief_tief) > 0 OR CONVERT(INT, tief.tief_tief) < 999999)
   AND NOT EXISTS(SELECT tief_mandant from dbo.tief A where A.tief_mandant = tief.tief_mandant AND A.tief_tief = CONVERT(VARCHAR(6), CONVERT(INT, tief.tief_tief) + 1))";
		}
		/// <summary>
		/// Ermittelt das nächstmögliche Kennzeichen auf der Datenbank.
		/// </summary>
		/// <returns>Das nächstmögliche Kennzeichen.</returns>
		public string HoleNeuesKennzeichen(ServerParameter serverParameter) {
			IDataParameter[] dbParameter = new IDataParameter[]{this.Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)};
			// ISNULL guarantees a non-NULL INT for the unboxing cast.
			int gefundenesMaximum = (int)this.Abfragen.ErmittleWertAusStatement(serverParameter, this._SqlSelectMaxKennzeichen, dbParameter, System.Data.CommandType.Text);
			// One is added to the last taken number of a run; with no numeric codes 0 becomes "1".
			gefundenesMaximum++;
			// Plain invariant digits, the form the query's CONVERT compares against.
			return gefundenesMaximum.ToString(CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Setzt die aktuellen Fehlermeldungen für das angegebene Objekt.
		/// </summary>
		/// <param name="element">Das Element, für das die Fehlermeldungen ermittelt werden sollen.</param>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Tief element) {
			this.AktuelleFehlermeldungen = new TiefPruefung().Pruefe(element);
			// Must follow the assignment above, since Pruefe supplies a new messages object. Only
			// new elements report their key as the inserted key.
			if(element.Status == ElementStatus.Neu) {
				this.AktuelleFehlermeldungen.EingefuegterSchluessel = element.tief_key_tief.ToString(CultureInfo.InvariantCulture);
			}
		}
		/// <summary>
		/// Definiert die SQL-Statements neu, die aus dem JanUS-Generator ermittelt wurden.
		/// </summary>
		protected override void _DefiniereGenerierteSqlStatements() {
			this._SqlSelectAlle = @"SELECT * FROM dbo.tief WHERE tief_mandant = @Mandant";
			// The key is client plus tief_key_tief; the code in tief_tief is an ordinary column
			// that the update may change.
			this._SqlSelectEinen = @"SELECT * FROM tief WHERE tief_mandant = @TiefMandant   AND tief_key_tief = @TiefKeyTief";
			this._SqlDelete = 
@"DELETE FROM tief WHERE tief_mandant = @TiefMandant   AND tief_key_tief = @TiefKeyTief";
			this._SqlUpdate = 
@" UPDATE tief
   SET tief_tief = @TiefTief,
       tief_bez = @TiefBez,
       tief_editor = @TiefEditor,
       tief_editdat = @TiefEditdat
 WHERE tief_mandant = @TiefMandant   AND tief_key_tief = @TiefKeyTief";
			this._SqlInsert = 
@"INSERT tief (tief_mandant, tief_key_tief, tief_tief, tief_bez,
  tief_editor, tief_editdat)
VALUES (@TiefMandant, @TiefKeyTief, @TiefTief, @TiefBez,
  @TiefEditor, @TiefEditdat)";
			// Removes every row of the client, not a single record.
			this._SqlDeleteFuerFilter= 
@"DELETE FROM tief WHERE tief_mandant = @Mandant";
		}
		/// <summary>
		/// Prüft auf Vorhandensein der Schlüsselfelder.
		/// </summary>
		/// <param name="element">Das zu prüfende Element.</param>
		protected override void _PruefeSchluesselFelder(Tief element) {
			// Only the client is checked; a tief_key_tief of zero passes.
			if(element.tief_mandant <= 0) { throw new ArgumentException(); }
		}
		/// <summary>
		/// Erzeugt aus den DataReader-Parametern ein Datenobjekt.
		/// </summary>
		/// <param name="datensatz">Die Eigenschaften des Datensatzes.</param>
		/// <returns>Das zu erzeugende Objekt.</returns>
		public override Tief ErzeugeDatenObjektAus(IDataRecord datensatz) {
			Tief element = new Tief();
			element.tief_mandant = this._ErmittleWert<byte>(datensatz, "tief_mandant");
			element.tief_key_tief = this._ErmittleWert<int>(datensatz, "tief_key_tief");
			element.tief_tief = this._ErmittleWert<string>(datensatz, "tief_tief");
			element.tief_bez = this._ErmittleWert<string>(datensatz, "tief_bez");
			element.tief_editor = this._ErmittleWert<short>(datensatz, "tief_editor");
			element.tief_editdat = this._ErmittleWert<DateTime>(datensatz, "tief_editdat");
			// All columns are read at this point, so the element counts as fully loaded.
			element.Status = ElementStatus.AlleFelderGeladen;
			return element;
		}
		/// <summary>
		/// Erstellt die Parameterliste von einem Element.
		/// </summary>
		/// <param name="element">Das Element, von dem die Liste erzeugt wird.</param>
		/// <returns>Die Parameterliste.</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Tief element) {
			// Names must match the placeholders of the insert and the update statement, which each
			// use all six.
			return new IDataParameter[] {
				this.Abfragen.ErzeugeParameter("@TiefMandant", element.tief_mandant),
				this.Abfragen.ErzeugeParameter("@TiefKeyTief", element.tief_key_tief),
				this.Abfragen.ErzeugeParameter("@TiefTief", element.tief_tief),
				this.Abfragen.ErzeugeParameter("@TiefBez", element.tief_bez),
				this.Abfragen.ErzeugeParameter("@TiefEditor", element.tief_editor),
				this.Abfragen.ErzeugeParameter("@TiefEditdat", element.tief_editdat)
			};
		}
		/// <summary>
		/// Erstellt die Parameterliste von einem Element.
		/// </summary>
		/// <param name="element">Das Element, von dem die Liste erzeugt wird.</param>
		/// <returns>Die Parameterliste.</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Tief element) {
			// Only the key pair, matching _SqlSelectEinen and _SqlDelete.
			return new IDataParameter[] {
				this.Abfragen.ErzeugeParameter("@TiefMandant", element.tief_mandant),
				this.Abfragen.ErzeugeParameter("@TiefKeyTief", element.tief_key_tief)
			};
		}
	}
}

using System;
using System.Data;
using System.Globalization;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff {
	/// <summary>
	/// Mapper-Klasse für das Stkz-Objekt.
	/// </summary>
	public class StkzMapper : DatenMapper<Stkz>, IStkzMapper {
		string _SqlSelectMaxKennzeichen;

		protected override void _DefiniereZusaetzlicheSqlStatements() {
			this._SqlSelectKurzliste = @"SELECT stkz_mandant FROM dbo.stkz WHERE stkz_mandant = @Mandant";
			// Finds the smallest purely numeric code below 999999 whose successor is still free
			// for this client. With codes "10", "11" and "13" the query yields 11 and the method
			// returns "12". Codes with letters are never considered. Numbers below the lowest
			// existing code are not offered: with only "10" present the result is "11". The limit
			// 999999 keeps the successor within the six characters of the VARCHAR(6) comparison.
			this._SqlSelectMaxKennzeichen =
@"
SELECT ISNULL(MIN(CONVERT(INT, stkz_stkz)), 0)     
  FROM dbo.stkz
 WHERE stkz_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', stkz_stkz) = 0  
   AND (PATINDEX('%[A-Za-z]%', stkz_stkz) > 0 OR CONVERT(INT, stkz.stkz_stkz) < 999999)
   AND NOT EXISTS(SELECT stkz_mandant FROM dbo.stkz A WHERE A.stkz_mandant = stkz.stkz_mandant AND A.stkz_stkz = CONVERT(VARCHAR(6), CONVERT(INT, stkz.stkz_stkz) + 1))";
		}
		/// <summary>
		/// Ermittelt das nächstmögliche Kennzeichen auf der Datenbank.
		/// </summary>
		/// <returns>Das nächstmögliche Kennzeichen.</returns>
		public string HoleNeuesKennzeichen(ServerParameter serverParameter) {
			IDataParameter[] dbParameter = new IDataParameter[]{this.Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)};
			// ISNULL guarantees a non-NULL INT, which the unboxing cast requires.
			int gefundenesMaximum = (int)this.Abfragen.ErmittleWertAusStatement(serverParameter, this._SqlSelectMaxKennzeichen, dbParameter, System.Data.CommandType.Text);
			// The query yields the last taken number of a run, so one is added; with no numeric
			// codes 0 becomes "1".
			gefundenesMaximum++;
			// Invariant formatting gives plain digits, the form the query's CONVERT compares
			// against.
			return gefundenesMaximum.ToString(CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Setzt die aktuellen Fehlermeldungen für das angegebene Objekt.
		/// </summary>
		/// <param name="element">Das Element, für das die Fehlermeldungen ermittelt werden sollen.</param>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Stkz element) {
			this.AktuelleFehlermeldungen = new StkzPruefung().Pruefe(element);
			// Must follow the assignment above, since Pruefe supplies a new messages object. Only
			// new elements report their key as the inserted key.
			if(element.Status == ElementStatus.Neu) {
				this.AktuelleFehlermeldungen.EingefuegterSchluessel = element.stkz_key_stkz.ToString(CultureInfo.InvariantCulture);
			}
		}
		/// <summary>
		/// Definiert die SQL-Statements neu, die aus dem JanUS-Generator ermittelt wurden.
		/// </summary>
		protected override void _DefiniereGenerierteSqlStatements() {
			this._SqlSelectAlle = @"SELECT * FROM dbo.stkz WHERE stkz_mandant = @Mandant";
			// The key is client plus stkz_key_stkz; the code in stkz_stkz is an ordinary column
			// that the update may change.
			this._SqlSelectEinen = @"SELECT * FROM dbo.stkz WHERE stkz_mandant = @StkzMandant   AND stkz_key_stkz = @StkzKeyStkz";
			this._SqlDelete = 
@"DELETE FROM dbo.stkz WHERE stkz_mandant = @StkzMandant   AND stkz_key_stkz = @StkzKeyStkz";
			this._SqlUpdate = 
@" UPDATE dbo.stkz
   SET stkz_stkz = @StkzStkz,
       stkz_bez = @StkzBez,
       stkz_editor = @StkzEditor,
       stkz_editdat = @StkzEditdat
 WHERE stkz_mandant = @StkzMandant   AND stkz_key_stkz = @StkzKeyStkz";
			this._SqlInsert = 
@"INSERT dbo.stkz (stkz_mandant, stkz_key_stkz, stkz_stkz, stkz_bez,
  stkz_editor, stkz_editdat)
VALUES (@StkzMandant, @StkzKeyStkz, @StkzStkz, @StkzBez,
  @StkzEditor, @StkzEditdat)";
			// Removes every row of the client, not a single record.
			this._SqlDeleteFuerFilter= 
@"DELETE FROM dbo.stkz WHERE stkz_mandant = @Mandant";
		}
		/// <summary>
		/// Prüft auf Vorhandensein der Schlüsselfelder.
		/// </summary>
		/// <param name="element">Das zu prüfende Element.</param>
		protected override void _PruefeSchluesselFelder(Stkz element) {
			// Only the client is checked; a stkz_key_stkz of zero passes.
			if(element.stkz_mandant <= 0) { throw new ArgumentException(); }
		}
		/// <summary>
		/// Erzeugt aus den DataReader-Parametern ein Datenobjekt.
		/// </summary>
		/// <param name="datensatz">Die Eigenschaften des Datensatzes.</param>
		/// <returns>Das zu erzeugende Objekt.</returns>
		public override Stkz ErzeugeDatenObjektAus(IDataRecord datensatz) {
			Stkz element = new Stkz();
			element.stkz_mandant = this._ErmittleWert<byte>(datensatz, "stkz_mandant");
			element.stkz_key_stkz = this._ErmittleWert<int>(datensatz, "stkz_key_stkz");
			element.stkz_stkz = this._ErmittleWert<string>(datensatz, "stkz_stkz");
			element.stkz_bez = this._ErmittleWert<string>(datensatz, "stkz_bez");
			element.stkz_editor = this._ErmittleWert<short>(datensatz, "stkz_editor");
			element.stkz_editdat = this._ErmittleWert<DateTime>(datensatz, "stkz_editdat");
			// Every column has been read here, so the element counts as fully loaded.
			element.Status = ElementStatus.AlleFelderGeladen;
			return element;
		}
		/// <summary>
		/// Erstellt die Parameterliste von einem Element.
		/// </summary>
		/// <param name="element">Das Element, von dem die Liste erzeugt wird.</param>
		/// <returns>Die Parameterliste.</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Stkz element) {
			// Names must match the placeholders of the insert and the update statement, which each
			// use all six.
			return new IDataParameter[] {
				this.Abfragen.ErzeugeParameter("@StkzMandant", element.stkz_mandant),
				this.Abfragen.ErzeugeParameter("@StkzKeyStkz", element.stkz_key_stkz),
				this.Abfragen.ErzeugeParameter("@StkzStkz", element.stkz_stkz),
				this.Abfragen.ErzeugeParameter("@StkzBez", element.stkz_bez),
				this.Abfragen.ErzeugeParameter("@StkzEditor", element.stkz_editor),
				this.Abfragen.ErzeugeParameter("@StkzEditdat", element.stkz_editdat)
			};
		}
		/// <summary>
		/// Erstellt die Parameterliste von einem Element.
		/// </summary>
		/// <param name="element">Das Element, von dem die Liste erzeugt wird.</param>
		/// <returns>Die Parameterliste.</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Stkz element) {
			// Only the key pair, matching _SqlSelectEinen and _SqlDelete.
			return new IDataParameter[] {
				this.Abfragen.ErzeugeParameter("@StkzMandant", element.stkz_mandant),
				this.Abfragen.ErzeugeParameter("@StkzKeyStkz", element.stkz_key_stkz)
			};
		}
	}
}

using System;
using System.Data;
using System.Globalization;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff {
	/// <summary>
	/// Mapper-Klasse für das Serv-Objekt.
	/// </summary>
	public class ServMapper : DatenMapper<Serv>, IServMapper {
		string _SqlSelectMaxKennzeichen;

		protected override void _DefiniereZusaetzlicheSqlStatements() {
			this._SqlSelectKurzliste = @"SELECT serv_mandant FROM dbo.serv WHERE serv_mandant = @Mandant";
			// Finds the smallest purely numeric code below 999999 whose successor is not yet taken
			// for this client. With codes "1", "2", "3" and "5", the value 3 is the first without
			// a successor, so the query yields 3 and the method returns "4". Codes containing
			// letters are never considered. Gaps below the lowest existing code are not filled:
			// with only "5" present the result is "6". The limit 999999 keeps the successor within
			// the six characters of the VARCHAR(6) comparison.
			this._SqlSelectMaxKennzeichen =
@"
SELECT ISNULL(MIN(CONVERT(INT, serv_serv)), 0)     
  FROM dbo.serv
 WHERE serv_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', serv_serv) = 0  
   AND (PATINDEX('%[A-Za-z]%', serv_serv) > 0 OR CONVERT(INT, serv.serv_serv) < 999999)
   AND NOT EXISTS(SELECT serv_mandant FROM dbo.serv A WHERE A.serv_mandant = serv.serv_mandant AND A.serv_serv = CONVERT(VARCHAR(6), CONVERT(INT, serv.serv_serv) + 1))";
		}
		/// <summary>
		/// Ermittelt das nächstmögliche Kennzeichen auf der Datenbank.
		/// </summary>
		/// <returns>Das nächstmögliche Kennzeichen.</returns>
		public string HoleNeuesKennzeichen(ServerParameter serverParameter) {
			IDataParameter[] dbParameter = new IDataParameter[]{this.Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)};
			// ISNULL in the query means the scalar is never NULL, so the unboxing cast always
			// receives an INT.
			int gefundenesMaximum = (int)this.Abfragen.ErmittleWertAusStatement(serverParameter, this._SqlSelectMaxKennzeichen, dbParameter, System.Data.CommandType.Text);
			// The query yields the last taken number of a run, so one is added to get the free
			// one; with no numeric codes 0 becomes "1".
			gefundenesMaximum++;
			// Invariant formatting gives plain digits, which is the form the query's CONVERT
			// compares against.
			return gefundenesMaximum.ToString(CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Setzt die aktuellen Fehlermeldungen für das angegebene Objekt.
		/// </summary>
		/// <param name="element">Das Element, für das die Fehlermeldungen ermittelt werden sollen.</param>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Serv element) {
			this.AktuelleFehlermeldungen = new ServPruefung().Pruefe(element);
			// Must come after the assignment above, because Pruefe supplies a new messages object
			// and anything set earlier would be lost. Only new elements report their key as the
			// inserted key.
			if(element.Status == ElementStatus.Neu) {
				this.AktuelleFehlermeldungen.EingefuegterSchluessel = element.serv_key_serv.ToString(CultureInfo.InvariantCulture);
			}
		}
		/// <summary>
		/// Definiert die SQL-Statements neu, die aus dem JanUS-Generator ermittelt wurden.
		/// </summary>
		protected override void _DefiniereGenerierteSqlStatements() {
			this._SqlSelectAlle = @"SELECT * FROM dbo.serv WHERE serv_mandant = @Mandant";
			// The key is client plus serv_key_serv; the code in serv_serv is an ordinary column
			// that the update may change.
			this._SqlSelectEinen = @"SELECT * FROM dbo.serv WHERE serv_mandant = @ServMandant   AND serv_key_serv = @ServKeyServ";
			this._SqlDelete = 
@"DELETE FROM dbo.serv WHERE serv_mandant = @ServMandant   AND serv_key_serv = @ServKeyServ";
			this._SqlUpdate = 
@" UPDATE dbo.serv
   SET serv_serv = @ServServ,
       serv_bez = @ServBez,
       serv_editor = @ServEditor,
       serv_editdat = @ServEditdat
 WHERE serv_mandant = @ServMandant   AND serv_key_serv = @ServKeyServ";
			this._SqlInsert = 
@"INSERT dbo.serv (serv_mandant, serv_key_serv, serv_serv, serv_bez,
  serv_editor, serv_editdat)
VALUES (@ServMandant, @ServKeyServ, @ServServ, @ServBez,
  @ServEditor, @ServEditdat)";
			// Removes every row of the client at once, not a single record.
			this._SqlDeleteFuerFilter= 
@"DELETE FROM dbo.serv WHERE serv_mandant = @Mandant";
		}
		/// <summary>
		/// Prüft auf Vorhandensein der Schlüsselfelder.
		/// </summary>
		/// <param name="element">Das zu prüfende Element.</param>
		protected override void _PruefeSchluesselFelder(Serv element) {
			// Only the client is checked; a serv_key_serv of zero passes and is used as is.
			if(element.serv_mandant <= 0) { throw new ArgumentException(); }
		}
		/// <summary>
		/// Erzeugt aus den DataReader-Parametern ein Datenobjekt.
		/// </summary>
		/// <param name="datensatz">Die Eigenschaften des Datensatzes.</param>
		/// <returns>Das zu erzeugende Objekt.</returns>
		public override Serv ErzeugeDatenObjektAus(IDataRecord datensatz) {
			Serv element = new Serv();
			element.serv_mandant = this._ErmittleWert<byte>(datensatz, "serv_mandant");
			element.serv_key_serv = this._ErmittleWert<int>(datensatz, "serv_key_serv");
			element.serv_serv = this._ErmittleWert<string>(datensatz, "serv_serv");
			element.serv_bez = this._ErmittleWert<string>(datensatz, "serv_bez");
			element.serv_editor = this._ErmittleWert<short>(datensatz, "serv_editor");
			element.serv_editdat = this._ErmittleWert<DateTime>(datensatz, "serv_editdat");
			// Every column has been read at this point, so the element counts as fully loaded.
			element.Status = ElementStatus.AlleFelderGeladen;
			return element;
		}
		/// <summary>
		/// Erstellt die Parameterliste von einem Element.
		/// </summary>
		/// <param name="element">Das Element, von dem die Liste erzeugt wird.</param>
		/// <returns>Die Parameterliste.</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Serv element) {
			// The names must match the placeholders of both the insert and the update statement,
			// which each use all six.
			return new IDataParameter[] {
				this.Abfragen.ErzeugeParameter("@ServMandant", element.serv_mandant),
				this.Abfragen.ErzeugeParameter("@ServKeyServ", element.serv_key_serv),
				this.Abfragen.ErzeugeParameter("@ServServ", element.serv_serv),
				this.Abfragen.ErzeugeParameter("@ServBez", element.serv_bez),
				this.Abfragen.ErzeugeParameter("@ServEditor", element.serv_editor),
				this.Abfragen.ErzeugeParameter("@ServEditdat", element.serv_editdat)
			};
		}
		/// <summary>
		/// Erstellt die Parameterliste von einem Element.
		/// </summary>
		/// <param name="element">Das Element, von dem die Liste erzeugt wird.</param>
		/// <returns>Die Parameterliste.</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Serv element) {
			// Only the key pair is passed, matching the placeholders of _SqlSelectEinen and
			// _SqlDelete.
			return new IDataParameter[] {
				this.Abfragen.ErzeugeParameter("@ServMandant", element.serv_mandant),
				this.Abfragen.ErzeugeParameter("@ServKeyServ", element.serv_key_serv)
			};
		}
	}
}

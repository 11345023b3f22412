using System;
using System.Data;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff {
	/// <summary>
	/// Mapper-Klasse für das Scri-Objekt.
	/// </summary>
	public class ScriMapper : DatenMapper<Scri>, IScriMapper {
		/// <summary>
		/// Only the client column is selected, so rows from this statement carry no record number
		/// or other fields.
		/// </summary>
		protected override void _DefiniereZusaetzlicheSqlStatements() {
			this._SqlSelectKurzliste = @"SELECT scri_mandant FROM dbo.scri WHERE scri_mandant = @Mandant";
		}
		/// <summary>
		/// Definiert die SQL-Statements neu, die aus dem JanUS-Generator ermittelt wurden.
		/// </summary>
		protected override void _DefiniereGenerierteSqlStatements() {
			// Filtered by @Mandant, a name that neither parameter list of this class supplies.
			this._SqlSelectAlle = @"SELECT * FROM dbo.scri WHERE scri_mandant = @Mandant";
			// A row is identified by number and client together, the same pair the deletion list
			// passes.
			this._SqlSelectEinen = @"SELECT * FROM dbo.scri WHERE scri_nummer = @ScriNummer   AND scri_mandant = @ScriMandant";
			this._SqlDelete = 
@"DELETE FROM dbo.scri WHERE scri_nummer = @ScriNummer   AND scri_mandant = @ScriMandant";
			// Number and client only locate the row, so neither can be changed through this
			// statement.
			this._SqlUpdate = 
@" UPDATE dbo.scri
   SET scri_name = @ScriName,
       scri_script = @ScriScript,
       scri_autoscript = @ScriAutoscript,
       scri_frequenz = @ScriFrequenz,
       scri_wochentag = @ScriWochentag,
       scri_letzteausfuehrung = @ScriLetzteausfuehrung,
       scri_edem_edem = @ScriEdemEdem,
       scri_ergebnis_mit_kopf = @ScriErgebnisMitKopf,
       scri_csvdateiname_mit_datum = @ScriCsvDateinameMitDatum
 WHERE scri_nummer = @ScriNummer   AND scri_mandant = @ScriMandant";
			this._SqlInsert = 
@"INSERT dbo.scri (scri_nummer, scri_name, scri_script, scri_mandant,
  scri_autoscript, scri_frequenz, scri_wochentag, scri_letzteausfuehrung,
  scri_edem_edem, scri_ergebnis_mit_kopf, scri_csvdateiname_mit_datum)
VALUES (@ScriNummer, @ScriName, @ScriScript, @ScriMandant,
  @ScriAutoscript, @ScriFrequenz, @ScriWochentag, @ScriLetzteausfuehrung,
  @ScriEdemEdem, @ScriErgebnisMitKopf, @ScriCsvDateinameMitDatum)";
			// Removes every row of the client at once, not a single record.
			this._SqlDeleteFuerFilter= 
@"DELETE FROM dbo.scri WHERE scri_mandant = @Mandant";
		}
		/// <summary>
		/// Prüft auf Vorhandensein der Schlüsselfelder.
		/// </summary>
		/// <param name="element">Das zu prüfende Element.</param>
		protected override void _PruefeSchluesselFelder(Scri element) {
			// Only the client is checked; a record number of zero passes and is used in the key as
			// is.
			if(element.scri_mandant <= 0) { throw new ArgumentException(); }
		}
		/// <summary>
		/// Erzeugt aus den DataReader-Parametern ein Datenobjekt.
		/// </summary>
		/// <param name="datensatz">Die Eigenschaften des Datensatzes.</param>
		/// <returns>Das zu erzeugende Objekt.</returns>
		public override Scri ErzeugeDatenObjektAus(IDataRecord datensatz) {
			Scri element = new Scri();
			element.scri_nummer = this._ErmittleWert<int>(datensatz, "scri_nummer");
			element.scri_name = this._ErmittleWert<string>(datensatz, "scri_name");
			element.scri_script = this._ErmittleWert<string>(datensatz, "scri_script");
			element.scri_mandant = this._ErmittleWert<byte>(datensatz, "scri_mandant");
			element.scri_autoscript = this._ErmittleWert<bool>(datensatz, "scri_autoscript");
			element.scri_frequenz = this._ErmittleWert<byte>(datensatz, "scri_frequenz");
			// Weekday, last run and the decimal column are read as nullable, so NULL stays null
			// there; the remaining columns are read into non-nullable types.
			element.scri_wochentag = this._ErmittleWert<byte?>(datensatz, "scri_wochentag");
			element.scri_letzteausfuehrung = this._ErmittleWert<DateTime?>(datensatz, "scri_letzteausfuehrung");
			element.scri_edem_edem = this._ErmittleWert<decimal?>(datensatz, "scri_edem_edem");
			element.scri_ergebnis_mit_kopf = this._ErmittleWert<bool>(datensatz, "scri_ergebnis_mit_kopf");
			element.scri_csvdateiname_mit_datum = this._ErmittleWert<bool>(datensatz, "scri_csvdateiname_mit_datum");
			// Every column has been read at this point, so the element counts as fully loaded.
			element.Status = ElementStatus.AlleFelderGeladen;
			return element;
		}
		/// <summary>
		/// Erstellt die Parameterliste von einem Element.
		/// </summary>
		/// <param name="element">Das Element, von dem die Liste erzeugt wird.</param>
		/// <returns>Die Parameterliste.</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Scri element) {
			// The names must match the placeholders of both the insert and the update statement,
			// which each use all eleven.
			return new IDataParameter[] {
				this.Abfragen.ErzeugeParameter("@ScriNummer", element.scri_nummer),
				this.Abfragen.ErzeugeParameter("@ScriName", element.scri_name),
				this.Abfragen.ErzeugeParameter("@ScriScript", element.scri_script),
				this.Abfragen.ErzeugeParameter("@ScriMandant", element.scri_mandant),
				this.Abfragen.ErzeugeParameter("@ScriAutoscript", element.scri_autoscript),
				this.Abfragen.ErzeugeParameter("@ScriFrequenz", element.scri_frequenz),
				this.Abfragen.ErzeugeParameter("@ScriWochentag", element.scri_wochentag),
				this.Abfragen.ErzeugeParameter("@ScriLetzteausfuehrung", element.scri_letzteausfuehrung),
				this.Abfragen.ErzeugeParameter("@ScriEdemEdem", element.scri_edem_edem),
				this.Abfragen.ErzeugeParameter("@ScriErgebnisMitKopf", element.scri_ergebnis_mit_kopf),
				this.Abfragen.ErzeugeParameter("@ScriCsvDateinameMitDatum", element.scri_csvdateiname_mit_datum)
			};
		}
		/// <summary>
		/// Erstellt die Parameterliste von einem Element.
		/// </summary>
		/// <param name="element">Das Element, von dem die Liste erzeugt wird.</param>
		/// <returns>Die Parameterliste.</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Scri element) {
			// Only the key pair is passed, matching _SqlSelectEinen and _SqlDelete.
			return new IDataParameter[] {
				this.Abfragen.ErzeugeParameter("@ScriNummer", element.scri_nummer),
				this.Abfragen.ErzeugeParameter("@ScriMandant", element.scri_mandant)
			};
		}

		/// <summary>
		/// Setzt die aktuellen Fehlermeldungen für das angegebene Objekt.
		/// </summary>
		/// <param name="element">Das Element, für das die Fehlermeldungen ermittelt werden sollen.</param>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Scri element) {
			// The messages object is replaced on every call, not extended.
			this.AktuelleFehlermeldungen = new ScriPruefung().Pruefe(element);
		}
	}
}

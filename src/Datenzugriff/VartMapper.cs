using System;
using System.Data;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff {
	/// <summary>
	/// Mapper-Klasse für das Vart-Objekt.
	/// </summary>
	public class VartMapper : DatenMapper<Vart>, IVartMapper {
		protected override void _DefiniereZusaetzlicheSqlStatements() {
			// Only the client column is selected, so rows from this statement carry no key or
			// description.
			this._SqlSelectKurzliste = @"SELECT vart_mandant FROM dbo.vart WHERE vart_mandant = @Mandant";
		}
		/// <summary>
		/// Definiert die SQL-Statements neu, die aus dem JanUS-Generator ermittelt wurden.
		/// </summary>
		protected override void _DefiniereGenerierteSqlStatements() {
			this._SqlSelectAlle = @"SELECT * FROM dbo.vart WHERE vart_mandant = @Mandant";
			// A row is identified by client and vart_key_vart together, the pair the deletion list
			// passes.
			this._SqlSelectEinen = @"SELECT * FROM dbo.vart WHERE vart_mandant = @VartMandant   AND vart_key_vart = @VartKeyVart";
			this._SqlDelete = 
@"DELETE FROM dbo.vart WHERE vart_mandant = @VartMandant   AND vart_key_vart = @VartKeyVart";
			// The key columns only locate the row; code, description, editor and date may change.
			this._SqlUpdate = 
@" UPDATE dbo.vart
   SET vart_vart = @VartVart,
       vart_bez = @VartBez,
       vart_editor = @VartEditor,
       vart_editdat = @VartEditdat
 WHERE vart_mandant = @VartMandant   AND vart_key_vart = @VartKeyVart";
			this._SqlInsert = 
@"INSERT dbo.vart (vart_mandant, vart_key_vart, vart_vart, vart_bez,
  vart_editor, vart_editdat)
VALUES (@VartMandant, @VartKeyVart, @VartVart, @VartBez,
  @VartEditor, @VartEditdat)";
			// Removes every row of the client at once, not a single record.
			this._SqlDeleteFuerFilter= 
@"DELETE FROM dbo.vart WHERE vart_mandant = @Mandant";
		}
		/// <summary>
		/// Prüft auf Vorhandensein der Schlüsselfelder.
		/// </summary>
		/// <param name="element">Das zu prüfende Element.</param>
		protected override void _PruefeSchluesselFelder(Vart element) {
			// Only the client is checked; a vart_key_vart of zero passes and is used as is.
			if(element.vart_mandant <= 0) { throw new ArgumentException(); }
		}
		/// <summary>
		/// Erzeugt aus den DataReader-Parametern ein Datenobjekt.
		/// </summary>
		/// <param name="datensatz">Die Eigenschaften des Datensatzes.</param>
		/// <returns>Das zu erzeugende Objekt.</returns>
		public override Vart ErzeugeDatenObjektAus(IDataRecord datensatz) {
			Vart element = new Vart();
			element.vart_mandant = this._ErmittleWert<byte>(datensatz, "vart_mandant");
			element.vart_key_vart = this._ErmittleWert<int>(datensatz, "vart_key_vart");
			element.vart_vart = this._ErmittleWert<string>(datensatz, "vart_vart");
			element.vart_bez = this._ErmittleWert<string>(datensatz, "vart_bez");
			element.vart_editor = this._ErmittleWert<short>(datensatz, "vart_editor");
			element.vart_editdat = this._ErmittleWert<DateTime>(datensatz, "vart_editdat");
			// Every column has been read here, so the element counts as fully loaded.
			element.Status = ElementStatus.AlleFelderGeladen;
			return element;
		}
		/// <summary>
		/// Erstellt die Parameterliste von einem Element.
		/// </summary>
		/// <param name="element">Das Element, von dem die Liste erzeugt wird.</param>
		/// <returns>Die Parameterliste.</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Vart element) {
			// The names must match the placeholders of the insert and the update statement, which
			// each use all six.
			return new IDataParameter[] {
				this.Abfragen.ErzeugeParameter("@VartMandant", element.vart_mandant),
				this.Abfragen.ErzeugeParameter("@VartKeyVart", element.vart_key_vart),
				this.Abfragen.ErzeugeParameter("@VartVart", element.vart_vart),
				this.Abfragen.ErzeugeParameter("@VartBez", element.vart_bez),
				this.Abfragen.ErzeugeParameter("@VartEditor", element.vart_editor),
				this.Abfragen.ErzeugeParameter("@VartEditdat", element.vart_editdat)
			};
		}
		/// <summary>
		/// Erstellt die Parameterliste von einem Element.
		/// </summary>
		/// <param name="element">Das Element, von dem die Liste erzeugt wird.</param>
		/// <returns>Die Parameterliste.</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Vart element) {
			// Only the key pair is passed, matching _SqlSelectEinen and _SqlDelete.
			return new IDataParameter[] {
				this.Abfragen.ErzeugeParameter("@VartMandant", element.vart_mandant),
				this.Abfragen.ErzeugeParameter("@VartKeyVart", element.vart_key_vart)
			};
		}

		/// <summary>
		/// Setzt die aktuellen Fehlermeldungen für das angegebene Objekt.
		/// </summary>
		/// <param name="element">Das Element, für das die Fehlermeldungen ermittelt werden sollen.</param>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Vart element) {
			// The messages object is replaced on every call; no inserted key is set here.
			this.AktuelleFehlermeldungen = new VartPruefung().Pruefe(element);
		}
	}
}

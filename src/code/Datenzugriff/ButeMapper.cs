namespace ElvoNex.Datenzugriff
{
  using GlobaleDefinitionen;

  /// <summary>
  /// Die Klasse ButeMapper
  /// Ist verantwortlich für den Datenaustausch zwischen einer Tabelle "Bute" einer relationalen Datenbank.
  /// </summary>
  public class ButeMapper : DatenMapper<Bute>, IButeMapper  
  {
    #region Zusatzmethoden

    /// <summary>
    /// Definiert über den ButeMapper hinaus Sql-Statements 
    /// </summary>
    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
          // Returns only the bute_mandant column, one row for each bute row of the mandant.
          this._SqlSelectKurzliste = "SELECT bute_mandant FROM dbo.bute WHERE bute_mandant = @Mandant";
    }

    #endregion

    #region AbstrakteVerhalten

    /// <summary>
    /// Definiert die von der Klasse DatenMapper verwendeten Sql-Statements anhand den Vorgaben definiert in GenerierteSqlStatements.cs.
    /// </summary>
    protected override void _DefiniereGenerierteSqlStatements()
    {
      // This statement uses @Mandant, while the key statements use @ButeMandant. Each name must
      // match its own parameter list.
      this._SqlSelectAlle = "SELECT * FROM dbo.bute WHERE bute_mandant = @Mandant";
      this._SqlSelectEinen = "SELECT * FROM dbo.bute WHERE bute_mandant = @ButeMandant   AND bute_bute = @ButeBute";
      this._SqlDelete = "DELETE FROM dbo.bute WHERE bute_mandant = @ButeMandant   AND bute_bute = @ButeBute";
      // Key columns appear only in the WHERE clause, so an update cannot change bute_bute.
      this._SqlUpdate = " UPDATE dbo.bute    SET bute_bez = @ButeBez,        bute_editor = @ButeEditor,        bute_editdat = @ButeEditdat WHERE bute_mandant = @ButeMandant   AND bute_bute = @ButeBute";
      this._SqlInsert = "INSERT dbo.bute (bute_mandant, bute_bute, bute_bez, bute_editor,   bute_editdat) VALUES (@ButeMandant, @ButeBute, @ButeBez, @ButeEditor,   @ButeEditdat)";
      // Unlike the single-row delete, this removes every bute row of the given mandant.
      this._SqlDeleteFuerFilter = "DELETE FROM dbo.bute WHERE bute_mandant = @Mandant";
      }
    /// <summary>
    /// Prüft ob bei einem "Bute"-Element alle Schlüsselfelder gesetzt sind
    /// </summary>
    /// <param name="element">Das zu prüfende Element</param>
    protected override void _PruefeSchluesselFelder(Bute element)
    {
      // Mandant and bute_bute together form the key. A blank bute_bute counts as missing.
      if(element.bute_mandant <= 0 || string.IsNullOrWhiteSpace(element.bute_bute))
      {
        throw new System.ArgumentException();
      }
    }

   /// <summary>
   /// Erzeugt in Abhängigkeit von einem Datensatz ein entsprechendes Datenobjekt der Art "Bute"
   /// </summary>
   /// <param name="datensatz">Datensatz der aus der Datenbank gelesen wurde</param>
   /// <returns>Liefert Element der Art "Bute"</returns>
   public override Bute ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
   {
     var element = new Bute();

     // Values go through _ErmittleWert rather than direct casts. No Trim is applied here.
     element.bute_mandant = this._ErmittleWert<byte>(datensatz, "bute_mandant");
     element.bute_bute = this._ErmittleWert<string>(datensatz, "bute_bute");
     element.bute_bez = this._ErmittleWert<string>(datensatz, "bute_bez");
     element.bute_editor = this._ErmittleWert<short>(datensatz, "bute_editor");
     element.bute_editdat = this._ErmittleWert<System.DateTime>(datensatz, "bute_editdat");

     // Marks the new object as matching the stored row.
     element.Status = ElementStatus.Unveraendert;

     return element;
   }


  /// <summary>
  /// Erzeugt die für das Hinzufügen und Aktualisieren verwendete Parameterliste aus einem Datenobjekt.
  /// </summary>
  /// <param name="element">Datenobjekt der Art "Bute"</param>
  /// <returns>Eine Liste von Parametern zur Übergabe an eine Datenbankabfrage</returns>
  protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Bute element)
  {
    // The same list serves insert and update. Names must match the placeholders in both
    // statements.
    return new System.Data.IDataParameter[]
    {
      this.Abfragen.ErzeugeParameter("@ButeMandant", element.bute_mandant),
      this.Abfragen.ErzeugeParameter("@ButeBute", element.bute_bute),
      this.Abfragen.ErzeugeParameter("@ButeBez", element.bute_bez),
      this.Abfragen.ErzeugeParameter("@ButeEditor", element.bute_editor),
      this.Abfragen.ErzeugeParameter("@ButeEditdat", element.bute_editdat)
    };
  }

  /// <summary>
  /// Erzeugt die für das Löschen  verwendete Parameterliste aus einem Datenobjekt.
  /// </summary>
  /// <param name="element">Datenobjekt der Art "Bute"</param>
  /// <returns>Eine Liste von Parametern zur Übergabe an eine Datenbankabfrage</returns>
  protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerLoeschung(Bute element)
  {
    return new System.Data.IDataParameter[]
    {
      this.Abfragen.ErzeugeParameter("@ButeMandant", element.bute_mandant),
      this.Abfragen.ErzeugeParameter("@ButeBute", element.bute_bute)
    };
  }


  /// <summary>
  /// Führt die Prüfroutine aus, und setzt die aufgetretenen Fehlermeldungen für das übergebene Element.
  /// </summary>
  /// <param name="element">Datenobjekt der Art "Bute"</param>
  protected override void _SetzeAktuelleFehlermeldungenFuer(Bute element)
  {
    // Replaces the previous messages instead of adding to them.
    this.AktuelleFehlermeldungen = new ButePruefung().Pruefe(element);
  }
    #endregion
  }
}

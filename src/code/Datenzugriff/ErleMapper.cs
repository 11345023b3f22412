namespace ElvoNex.Datenzugriff
{
  using GlobaleDefinitionen;

  /// <summary>
  /// Die Klasse ErleMapper
  /// Ist verantwortlich für den Datenaustausch zwischen einer Tabelle "Erle" einer relationalen Datenbank.
  /// </summary>
  public class ErleMapper : DatenMapper<Erle>, IErleMapper  
  {
    private string _SqlSelectMaxKennzeichen;
    #region Zusatzmethoden

    /// <summary>
    /// Definiert über den ErleMapper hinaus Sql-Statements 
    /// </summary>
    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
        // Finds the smallest purely numeric erle_erlebnis below 999 whose successor is free for
        // the mandant; the caller adds 1. Codes with letters are never candidates. Example: "1",
        // "2", "5" give 2, so the new code is "3". With only "2" and "3" the new code is "4",
        // leaving "1" unused. No numeric code gives 0, and thus "1".
        this._SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, erle_erlebnis)), 0)     
  FROM dbo.erle   
 WHERE erle_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', erle_erlebnis) = 0  
   AND (PATINDEX('%[A-Za-z]%', erle_erlebnis) > 0 OR CONVERT(INT, erle.erle_erlebnis) < 999)
   AND NOT EXISTS(SELECT erle_mandant from dbo.erle A where A.erle_mandant = erle.erle_mandant AND A.erle_erlebnis = CONVERT(VARCHAR(3), CONVERT(INT, erle.erle_erlebnis) + 1))";
    }
        public 
            string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            var parameterListe = new System.Data.IDataParameter[] 
            {
                this.Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)
            };
            // ISNULL keeps the scalar from being NULL. Candidates stop at 998, so the result has
            // at most three digits.
            var aktuellesKennzeichen = (int)this.Abfragen.ErmittleWertAusStatement(serverParameter, this._SqlSelectMaxKennzeichen, parameterListe, System.Data.CommandType.Text);
            aktuellesKennzeichen += 1;
            // Invariant digits match the plain numeric text compared in the statement.
            return aktuellesKennzeichen.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

    #endregion

    #region AbstrakteVerhalten

    /// <summary>
    /// Definiert die von der Klasse DatenMapper verwendeten Sql-Statements anhand den Vorgaben definiert in GenerierteSqlStatements.cs.
    /// </summary>
    protected override void _DefiniereGenerierteSqlStatements()
    {
      // This statement uses @Mandant, while the key statements use @ErleMandant. Each name must
      // match its own parameter list.
      this._SqlSelectAlle = "SELECT * FROM dbo.erle WHERE erle_mandant = @Mandant";
      this._SqlSelectEinen = "SELECT * FROM dbo.erle WHERE erle_mandant = @ErleMandant   AND erle_erlebnis = @ErleErlebnis";
      this._SqlDelete = "DELETE FROM dbo.erle WHERE erle_mandant = @ErleMandant   AND erle_erlebnis = @ErleErlebnis";
      // Key columns appear only in the WHERE clause, so an update cannot rename a code.
      this._SqlUpdate = " UPDATE dbo.erle    SET erle_bez = @ErleBez,        erle_zisgrp = @ErleZisgrp,        erle_editor = @ErleEditor,        erle_editdat = @ErleEditdat WHERE erle_mandant = @ErleMandant   AND erle_erlebnis = @ErleErlebnis";
      this._SqlInsert = "INSERT dbo.erle (erle_mandant, erle_erlebnis, erle_bez, erle_zisgrp,   erle_editor, erle_editdat) VALUES (@ErleMandant, @ErleErlebnis, @ErleBez, @ErleZisgrp,   @ErleEditor, @ErleEditdat)";
      }
    /// <summary>
    /// Prüft ob bei einem "Erle"-Element alle Schlüsselfelder gesetzt sind
    /// </summary>
    /// <param name="element">Das zu prüfende Element</param>
    protected override void _PruefeSchluesselFelder(Erle element)
    {
      // Mandant and erlebnis together form the key. A blank erlebnis counts as missing.
      if(element.erle_mandant <= 0 || string.IsNullOrWhiteSpace(element.erle_erlebnis))
      {
        throw new System.ArgumentException();
      }
    }

   /// <summary>
   /// Erzeugt in Abhängigkeit von einem Datensatz ein entsprechendes Datenobjekt der Art "Erle"
   /// </summary>
   /// <param name="datensatz">Datensatz der aus der Datenbank gelesen wurde</param>
   /// <returns>Liefert Element der Art "Erle"</returns>
   public override Erle ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
   {
     var element = new Erle();

     // Unboxing casts need the exact column types and throw on DBNull. Only erle_zisgrp is checked
     // for NULL.
     element.erle_mandant = (byte)datensatz["erle_mandant"];
     // Trim drops surrounding blanks, so stored padding does not reach the element.
     element.erle_erlebnis = ((string)datensatz["erle_erlebnis"]).Trim();
     element.erle_bez = ((string)datensatz["erle_bez"]).Trim();
     element.erle_zisgrp = datensatz["erle_zisgrp"] == System.DBNull.Value ? null : ((string)datensatz["erle_zisgrp"]).Trim();
     element.erle_editor = (short)datensatz["erle_editor"];
     element.erle_editdat = (System.DateTime)datensatz["erle_editdat"];

     // Marks the new object as matching the stored row.
     element.Status = ElementStatus.Unveraendert;

     return element;
   }


  /// <summary>
  /// Erzeugt die für das Hinzufügen und Aktualisieren verwendete Parameterliste aus einem Datenobjekt.
  /// </summary>
  /// <param name="element">Datenobjekt der Art "Erle"</param>
  /// <returns>Eine Liste von Parametern zur Übergabe an eine Datenbankabfrage</returns>
  protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Erle element)
  {
    // The same list serves insert and update. Names must match the placeholders in both
    // statements.
    return new System.Data.IDataParameter[]
    {
      this.Abfragen.ErzeugeParameter("@ErleMandant", element.erle_mandant),
      this.Abfragen.ErzeugeParameter("@ErleErlebnis", element.erle_erlebnis),
      this.Abfragen.ErzeugeParameter("@ErleBez", element.erle_bez),
      this.Abfragen.ErzeugeParameter("@ErleZisgrp", element.erle_zisgrp),
      this.Abfragen.ErzeugeParameter("@ErleEditor", element.erle_editor),
      this.Abfragen.ErzeugeParameter("@ErleEditdat", element.erle_editdat)
    };
  }

  /// <summary>
  /// Erzeugt die für das Löschen  verwendete Parameterliste aus einem Datenobjekt.
  /// </summary>
  /// <param name="element">Datenobjekt der Art "Erle"</param>
  /// <returns>Eine Liste von Parametern zur Übergabe an eine Datenbankabfrage</returns>
  protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerLoeschung(Erle element)
  {
    return new System.Data.IDataParameter[]
    {
      this.Abfragen.ErzeugeParameter("@ErleMandant", element.erle_mandant),
      this.Abfragen.ErzeugeParameter("@ErleErlebnis", element.erle_erlebnis)
    };
  }


  /// <summary>
  /// Führt die Prüfroutine aus, und setzt die aufgetretenen Fehlermeldungen für das übergebene Element.
  /// </summary>
  /// <param name="element">Datenobjekt der Art "Erle"</param>
  protected override void _SetzeAktuelleFehlermeldungenFuer(Erle element)
  {
    // Replaces the previous messages instead of adding to them.
    this.AktuelleFehlermeldungen = new ErlePruefung().Pruefe(element);
  }
    #endregion
  }
}

namespace ElvoNex.Datenzugriff
{
  using GlobaleDefinitionen;

  /// <summary>
  /// Die Klasse BugrMapper
  /// Ist verantwortlich für den Datenaustausch zwischen einer Tabelle "Bugr" einer relationalen Datenbank.
  /// </summary>
  public class BugrMapper : DatenMapper<Bugr>, IBugrMapper  
  {
    private string _SqlSelectMaxKennzeichen;
    #region Zusatzmethoden

    /// <summary>
    /// Definiert über den BugrMapper hinaus Sql-Statements 
    /// </summary>
    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
        // Finds the smallest purely numeric bugr_Grund below 999 whose successor is free for the
        // mandant; the caller adds 1. Codes with letters are never candidates. Example: "1", "2",
        // "5" give 2, so the new code is "3". No numeric code at all gives 0, and thus "1".
        this._SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, bugr_Grund)), 0)     
  FROM dbo.bugr   
 WHERE bugr_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', bugr_Grund) = 0  
   AND (PATINDEX('%[A-Za-z]%', bugr_Grund) > 0 OR CONVERT(INT, bugr.bugr_Grund) < 999)
   AND NOT EXISTS(SELECT bugr_mandant from dbo.bugr A where A.bugr_mandant = bugr.bugr_mandant AND A.bugr_Grund = CONVERT(VARCHAR(3), CONVERT(INT, bugr.bugr_Grund) + 1))";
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
      this._SqlSelectAlle = "SELECT * FROM dbo.bugr WHERE bugr_mandant = @Mandant";
      // The key is bugr_Grund plus bugr_mandant. Both placeholders must be present in the
      // parameter lists below.
      this._SqlSelectEinen = "SELECT * FROM dbo.bugr WHERE bugr_Grund = @BugrGrund   AND bugr_mandant = @BugrMandant";
      this._SqlDelete = "DELETE FROM dbo.bugr WHERE bugr_Grund = @BugrGrund   AND bugr_mandant = @BugrMandant";
      // Key columns appear only in the WHERE clause, so an update cannot change a Grund.
      this._SqlUpdate = " UPDATE dbo.bugr    SET bugr_Bez = @BugrBez,        bugr_editor = @BugrEditor,        bugr_Editdat = @BugrEditdat WHERE bugr_Grund = @BugrGrund   AND bugr_mandant = @BugrMandant";
      this._SqlInsert = "INSERT dbo.bugr (bugr_Grund, bugr_mandant, bugr_Bez, bugr_editor,   bugr_Editdat) VALUES (@BugrGrund, @BugrMandant, @BugrBez, @BugrEditor,   @BugrEditdat)";
      }
    /// <summary>
    /// Prüft ob bei einem "Bugr"-Element alle Schlüsselfelder gesetzt sind
    /// </summary>
    /// <param name="element">Das zu prüfende Element</param>
    protected override void _PruefeSchluesselFelder(Bugr element)
    {
      // A blank Grund counts as missing, as does a mandant of zero.
      if(string.IsNullOrWhiteSpace(element.bugr_grund) || element.bugr_mandant <= 0)
      {
        throw new System.ArgumentException();
      }
    }

   /// <summary>
   /// Erzeugt in Abhängigkeit von einem Datensatz ein entsprechendes Datenobjekt der Art "Bugr"
   /// </summary>
   /// <param name="datensatz">Datensatz der aus der Datenbank gelesen wurde</param>
   /// <returns>Liefert Element der Art "Bugr"</returns>
   public override Bugr ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
   {
     var element = new Bugr();

     // Unboxing casts need the exact column types and throw on DBNull. Only bugr_Bez is checked
     // for NULL here.
     element.bugr_grund = ((string)datensatz["bugr_Grund"]).Trim();
     element.bugr_mandant = (byte)datensatz["bugr_mandant"];
     element.bugr_bez = datensatz["bugr_Bez"] == System.DBNull.Value ? null : ((string)datensatz["bugr_Bez"]).Trim();
     element.bugr_editor = (short)datensatz["bugr_editor"];
     element.bugr_editdat = (System.DateTime)datensatz["bugr_Editdat"];

     // Marks the new object as matching the stored row.
     element.Status = ElementStatus.Unveraendert;

     return element;
   }


  /// <summary>
  /// Erzeugt die für das Hinzufügen und Aktualisieren verwendete Parameterliste aus einem Datenobjekt.
  /// </summary>
  /// <param name="element">Datenobjekt der Art "Bugr"</param>
  /// <returns>Eine Liste von Parametern zur Übergabe an eine Datenbankabfrage</returns>
  protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Bugr element)
  {
    // The same list serves insert and update. Names must match the placeholders in both
    // statements.
    return new System.Data.IDataParameter[]
    {
      this.Abfragen.ErzeugeParameter("@BugrGrund", element.bugr_grund),
      this.Abfragen.ErzeugeParameter("@BugrMandant", element.bugr_mandant),
      this.Abfragen.ErzeugeParameter("@BugrBez", element.bugr_bez),
      this.Abfragen.ErzeugeParameter("@BugrEditor", element.bugr_editor),
      this.Abfragen.ErzeugeParameter("@BugrEditdat", element.bugr_editdat)
    };
  }

  /// <summary>
  /// Erzeugt die für das Löschen  verwendete Parameterliste aus einem Datenobjekt.
  /// </summary>
  /// <param name="element">Datenobjekt der Art "Bugr"</param>
  /// <returns>Eine Liste von Parametern zur Übergabe an eine Datenbankabfrage</returns>
  protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerLoeschung(Bugr element)
  {
    return new System.Data.IDataParameter[]
    {
      this.Abfragen.ErzeugeParameter("@BugrGrund", element.bugr_grund),
      this.Abfragen.ErzeugeParameter("@BugrMandant", element.bugr_mandant)
    };
  }


  /// <summary>
  /// Führt die Prüfroutine aus, und setzt die aufgetretenen Fehlermeldungen für das übergebene Element.
  /// </summary>
  /// <param name="element">Datenobjekt der Art "Bugr"</param>
  protected override void _SetzeAktuelleFehlermeldungenFuer(Bugr element)
  {
    // Replaces the previous messages instead of adding to them.
    this.AktuelleFehlermeldungen = new BugrPruefung().Pruefe(element);
  }
    #endregion
  }
}

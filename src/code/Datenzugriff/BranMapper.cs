namespace ElvoNex.Datenzugriff
{
  using GlobaleDefinitionen;

  /// <summary>
  /// Die Klasse BranMapper
  /// Ist verantwortlich für den Datenaustausch zwischen einer Tabelle "Bran" einer relationalen Datenbank.
  /// </summary>
  public class BranMapper : DatenMapper<Bran>, IBranMapper  
  {
    private string _SqlSelectMaxKennzeichen;
    #region Zusatzmethoden

    /// <summary>
    /// Definiert über den BranMapper hinaus Sql-Statements 
    /// </summary>
    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // Finds the smallest purely numeric bran_branche below 999 whose successor is not yet used
      // by the mandant; the caller then adds 1. Codes containing letters are never candidates.
      // Example: "1", "2", "5" give 2, so the new code is "3". With only "2" and "3" the result is
      // 3, giving "4" and leaving "1" unused. No numeric code at all gives 0, and thus "1".
      this._SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, bran_branche)), 0)     
  FROM dbo.bran   
 WHERE bran_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', bran_branche) = 0  
   AND (PATINDEX('%[A-Za-z]%', bran_branche) > 0 OR CONVERT(INT, bran.bran_branche) < 999)
   AND NOT EXISTS(SELECT bran_mandant from dbo.bran A where A.bran_mandant = bran.bran_mandant AND A.bran_branche = CONVERT(VARCHAR(3), CONVERT(INT, bran.bran_branche) + 1))";
    }
        public 
            string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            var parameterListe = new System.Data.IDataParameter[] 
            {
                this.Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)
            };
            // ISNULL keeps the scalar from being NULL. The largest possible candidate is 998, so
            // the result stays within three digits.
            var aktuellesKennzeichen = (int)this.Abfragen.ErmittleWertAusStatement(serverParameter, this._SqlSelectMaxKennzeichen, parameterListe, System.Data.CommandType.Text);
            aktuellesKennzeichen += 1;
            // Invariant digits match the plain numeric text the statement compares against.
            return aktuellesKennzeichen.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

    #endregion

    #region AbstrakteVerhalten

    /// <summary>
    /// Definiert die von der Klasse DatenMapper verwendeten Sql-Statements anhand den Vorgaben definiert in GenerierteSqlStatements.cs.
    /// </summary>
    protected override void _DefiniereGenerierteSqlStatements()
    {
      // This statement uses @Mandant, while the key statements use @BranMandant. Each name must
      // match its own parameter list.
      this._SqlSelectAlle = "SELECT * FROM dbo.bran WHERE bran_mandant = @Mandant";
      this._SqlSelectEinen = "SELECT * FROM dbo.bran WHERE bran_mandant = @BranMandant   AND bran_branche = @BranBranche";
      this._SqlDelete = "DELETE FROM dbo.bran WHERE bran_mandant = @BranMandant   AND bran_branche = @BranBranche";
      // The key columns appear only in the WHERE clause, so an update cannot rename a code.
      this._SqlUpdate = " UPDATE dbo.bran    SET bran_bez = @BranBez,        bran_zisgrp = @BranZisgrp,        bran_editor = @BranEditor,        bran_editdat = @BranEditdat WHERE bran_mandant = @BranMandant   AND bran_branche = @BranBranche";
      this._SqlInsert = "INSERT dbo.bran (bran_mandant, bran_branche, bran_bez, bran_zisgrp,   bran_editor, bran_editdat) VALUES (@BranMandant, @BranBranche, @BranBez, @BranZisgrp,   @BranEditor, @BranEditdat)";
      }
    /// <summary>
    /// Prüft ob bei einem "Bran"-Element alle Schlüsselfelder gesetzt sind
    /// </summary>
    /// <param name="element">Das zu prüfende Element</param>
    protected override void _PruefeSchluesselFelder(Bran element)
    {
      // Mandant and branche together form the key. A blank branche counts as missing.
      if(element.bran_mandant <= 0 || string.IsNullOrWhiteSpace(element.bran_branche))
      {
        throw new System.ArgumentException();
      }
    }

   /// <summary>
   /// Erzeugt in Abhängigkeit von einem Datensatz ein entsprechendes Datenobjekt der Art "Bran"
   /// </summary>
   /// <param name="datensatz">Datensatz der aus der Datenbank gelesen wurde</param>
   /// <returns>Liefert Element der Art "Bran"</returns>
   public override Bran ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
   {
     var element = new Bran();

     // Unboxing casts need the exact column types and throw on DBNull. Only bran_zisgrp is checked
     // for NULL.
     element.bran_mandant = (byte)datensatz["bran_mandant"];
     // Trim drops surrounding blanks, so stored padding does not reach the element.
     element.bran_branche = ((string)datensatz["bran_branche"]).Trim();
     element.bran_bez = ((string)datensatz["bran_bez"]).Trim();
     element.bran_zisgrp = datensatz["bran_zisgrp"] == System.DBNull.Value ? null : ((string)datensatz["bran_zisgrp"]).Trim();
     element.bran_editor = (short)datensatz["bran_editor"];
     element.bran_editdat = (System.DateTime)datensatz["bran_editdat"];

     element.Status = ElementStatus.Unveraendert;

     return element;
   }


  /// <summary>
  /// Erzeugt die für das Hinzufügen und Aktualisieren verwendete Parameterliste aus einem Datenobjekt.
  /// </summary>
  /// <param name="element">Datenobjekt der Art "Bran"</param>
  /// <returns>Eine Liste von Parametern zur Übergabe an eine Datenbankabfrage</returns>
  protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Bran element)
  {
    // The same list serves insert and update. Names must match the placeholders in both
    // statements.
    return new System.Data.IDataParameter[]
    {
      this.Abfragen.ErzeugeParameter("@BranMandant", element.bran_mandant),
      this.Abfragen.ErzeugeParameter("@BranBranche", element.bran_branche),
      this.Abfragen.ErzeugeParameter("@BranBez", element.bran_bez),
      this.Abfragen.ErzeugeParameter("@BranZisgrp", element.bran_zisgrp),
      this.Abfragen.ErzeugeParameter("@BranEditor", element.bran_editor),
      this.Abfragen.ErzeugeParameter("@BranEditdat", element.bran_editdat)
    };
  }

  /// <summary>
  /// Erzeugt die für das Löschen  verwendete Parameterliste aus einem Datenobjekt.
  /// </summary>
  /// <param name="element">Datenobjekt der Art "Bran"</param>
  /// <returns>Eine Liste von Parametern zur Übergabe an eine Datenbankabfrage</returns>
  protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerLoeschung(Bran element)
  {
    return new System.Data.IDataParameter[]
    {
      this.Abfragen.ErzeugeParameter("@BranMandant", element.bran_mandant),
      this.Abfragen.ErzeugeParameter("@BranBranche", element.bran_branche)
    };
  }


  /// <summary>
  /// Führt die Prüfroutine aus, und setzt die aufgetretenen Fehlermeldungen für das übergebene Element.
  /// </summary>
  /// <param name="element">Datenobjekt der Art "Bran"</param>
  protected override void _SetzeAktuelleFehlermeldungenFuer(Bran element)
  {
    // Replaces the previous messages instead of adding to them.
    this.AktuelleFehlermeldungen = new BranPruefung().Pruefe(element);
  }
    #endregion
  }
}

namespace ElvoNex.Datenzugriff
{
   /// <summary>
   /// Mapper for dbo.kdte, keyed by client and kdte_key_kdte.
   /// </summary>
   public class KdteMapper : DatenMapper<GlobaleDefinitionen.Kdte>, IKdteMapper
   {
      #region Definiere Sql-Statements

      /// <summary>
      /// Definiert die Sql-Anweisungen die nicht mit Massenoperationen generiert werden können
      /// </summary>
      protected override void _DefiniereZusaetzlicheSqlStatements()
      {
         // The short list returns only the client column.
         _SqlSelectKurzliste = "SELECT kdte_mandant FROM dbo.kdte WHERE kdte_mandant = @Mandant";
      }

      #endregion

      /// <summary>
      /// setzt die aktuellen Fehlermeldungen für das Element
      /// </summary>
      /// <param name="element">das gefüllte Tabellen-Objekt</param>
      protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Kdte element)
      {
         // The messages are replaced by the result of this check, not merged with earlier ones.
         AktuelleFehlermeldungen = new GlobaleDefinitionen.KdtePruefung().Pruefe(element);

         // InvariantCulture keeps the key text independent of the current culture, e.g. key 57
         // always gives "57".
         if (element.Status == GlobaleDefinitionen.ElementStatus.Neu)
         {
            // Nach einem insert soll der Schlüssel aus der Datenbank ermittelt werden können
            AktuelleFehlermeldungen.EingefuegterSchluessel = element.kdte_key_kdte.ToString(System.Globalization.CultureInfo.InvariantCulture);
         }
      }

      #region Definiere Sql-Statements

      /// <summary>
      /// Definiert die Sql-Anweisungen für die Tabelle
      /// </summary>
      protected override void _DefiniereGenerierteSqlStatements()
      {
         _SqlSelectAlle = "SELECT * FROM dbo.kdte WHERE kdte_mandant = @Mandant";
         // The parameter names here and in _SqlDelete must match
         // _ErstelleParameterListeFuerLoeschung. The names in _SqlUpdate and _SqlInsert must match
         // _ErstelleParameterListeFuerSpeicherung.
         _SqlSelectEinen = @"SELECT * FROM dbo.kdte
 WHERE kdte_mandant = @KdteMandant
   AND kdte_key_kdte = @KdteKeyKdte";
         _SqlDelete = @"DELETE FROM dbo.kdte
 WHERE kdte_mandant = @KdteMandant
   AND kdte_key_kdte = @KdteKeyKdte";
         // Key columns are only used to find the row. Changing a key takes a delete and an insert.
         _SqlUpdate = @" UPDATE dbo.kdte
    SET kdte_bez = @KdteBez,
        kdte_editor = @KdteEditor,
        kdte_editdat = @KdteEditdat
 WHERE kdte_mandant = @KdteMandant
   AND kdte_key_kdte = @KdteKeyKdte";
         _SqlInsert = @"INSERT dbo.kdte
        (kdte_mandant, kdte_key_kdte,
         kdte_bez, kdte_editor,
         kdte_editdat)
 VALUES (@KdteMandant, @KdteKeyKdte,
         @KdteBez, @KdteEditor,
         @KdteEditdat)";
         // Removes every row of the client.
         _SqlDeleteFuerFilter = @"DELETE FROM dbo.kdte WHERE kdte_mandant = @Mandant";
      }

      #endregion

      #region Prüfungen für das Tabellen-Objekt

      /// <summary>
      /// Prüft die Tabellen-Schlüsselfelder
      /// </summary>
      /// <param name="element">der Datensatz</param>
      protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Kdte element)
      {
         // Only the client is checked. A key of 0 is not rejected here.
         if(element.kdte_mandant <= 0)
         {
            throw new System.ArgumentException();
         }
      }

      #endregion

      #region Erstelle DatenObjekte

      /// <summary>
      /// Erstellt ein vollständig gefülltes Tabellen-Objekt
      /// </summary>
      /// <param name="datensatz">der Datensatz aus der Datenbank</param>
      /// <returns>das gefüllte Tabellen-Objekt</returns>
      public override GlobaleDefinitionen.Kdte ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
      {
         var gefuelltesObjekt = new GlobaleDefinitionen.Kdte();
         gefuelltesObjekt.kdte_mandant = _ErmittleWert<byte>(datensatz, "kdte_mandant");
         gefuelltesObjekt.kdte_key_kdte = _ErmittleWert<int>(datensatz, "kdte_key_kdte");
         gefuelltesObjekt.kdte_bez = _ErmittleWert<string>(datensatz, "kdte_bez");
         gefuelltesObjekt.kdte_editor = _ErmittleWert<short>(datensatz, "kdte_editor");
         gefuelltesObjekt.kdte_editdat = _ErmittleWert<System.DateTime>(datensatz, "kdte_editdat");
         // Loaded rows are not Neu, so no inserted key is recorded for them.
         gefuelltesObjekt.Status = GlobaleDefinitionen.ElementStatus.Geladen; // Der Status muss in Abschnitt stehen
         return gefuelltesObjekt;
      }

      #endregion

      #region Erstelle DataParameter

      /// <summary>
      /// Erstellt die Parameter, die ein gefülltes Tabellen-Objekt für den Sql-Befehl zum Speichern benötigt
      /// </summary>
      /// <param name="element">Das gefüllte Tabellen-Objekt</param>
      /// <returns>Die Datenbank-Parameter für den Sql-Befehl zum Speichern</returns>
      protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Kdte element)
      {
         // Shared by insert and update, and both use all five names.
         System.Data.IDataParameter[] dataParameter =
         {
            Abfragen.ErzeugeParameter("@KdteMandant", element.kdte_mandant),
            Abfragen.ErzeugeParameter("@KdteKeyKdte", element.kdte_key_kdte),
            Abfragen.ErzeugeParameter("@KdteBez", element.kdte_bez),
            Abfragen.ErzeugeParameter("@KdteEditor", element.kdte_editor),
            Abfragen.ErzeugeParameter("@KdteEditdat", element.kdte_editdat)
         };
         return dataParameter;
      }

      /// <summary>
      /// Erstellt die Parameter, die ein gefülltes Tabellen-Objekt für den Sql-Befehl zum Löschen benötigt
      /// </summary>
      /// <param name="element">Das gefüllte Tabellen-Objekt</param>
      /// <returns>Die Datenbank-Parameter für den Sql-Befehl zum Löschen</returns>
      protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Kdte element)
      {
         // Also fits _SqlSelectEinen with the same two key names.
         System.Data.IDataParameter[] dataParameter =
         {
            Abfragen.ErzeugeParameter("@KdteMandant", element.kdte_mandant),
            Abfragen.ErzeugeParameter("@KdteKeyKdte", element.kdte_key_kdte)
         };
         return dataParameter;
      }

      #endregion
   }
}

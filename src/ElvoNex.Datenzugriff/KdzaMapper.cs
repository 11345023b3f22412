namespace ElvoNex.Datenzugriff
{
   /// <summary>
   /// Mapper for the customer-to-category assignments in dbo.kdza. The key is client, customer and
   /// category.
   /// </summary>
   public class KdzaMapper : DatenMapper<GlobaleDefinitionen.Kdza>, IKdzaMapper
   {
      #region Definiere Sql-Statements

      /// <summary>
      /// Definiert die Sql-Anweisungen die nicht mit Massenoperationen generiert werden können
      /// </summary>
      protected override void _DefiniereZusaetzlicheSqlStatements()
      {
         _SqlSelectKurzliste = "SELECT kdza_mandant FROM dbo.kdza WHERE kdza_mandant = @Mandant";
      }

      /// <summary>
      /// Definiert die Sql-Anweisungen für die Tabelle
      /// </summary>
      protected override void _DefiniereGenerierteSqlStatements()
      {
         // The parameter names in the statements below must match the two parameter lists of this
         // class.
         _SqlSelectAlle = "SELECT * FROM dbo.kdza WHERE kdza_mandant = @Mandant";
         _SqlSelectEinen = @"SELECT * FROM dbo.kdza
 WHERE kdza_mandant = @KdzaMandant
   AND kdza_key_kund = @KdzaKeyKund
   AND kdza_key_kdat = @KdzaKeyKdat";
         _SqlDelete = @"DELETE FROM dbo.kdza
 WHERE kdza_mandant = @KdzaMandant
   AND kdza_key_kund = @KdzaKeyKund
   AND kdza_key_kdat = @KdzaKeyKdat";
         // Only editor and edit date can change. Assigning another customer or category takes a
         // delete and an insert.
         _SqlUpdate = @" UPDATE dbo.kdza
    SET kdza_editor = @KdzaEditor,
        kdza_editdat = @KdzaEditdat
 WHERE kdza_mandant = @KdzaMandant
   AND kdza_key_kund = @KdzaKeyKund
   AND kdza_key_kdat = @KdzaKeyKdat";
         _SqlInsert = @"INSERT dbo.kdza
        (kdza_mandant, kdza_key_kund, kdza_key_kdat,
         kdza_editor,
         kdza_editdat)
 VALUES (@KdzaMandant, @KdzaKeyKund, @KdzaKeyKdat,
         @KdzaEditor,
         @KdzaEditdat)";
         // Removes every assignment of the client.
         _SqlDeleteFuerFilter = @"DELETE FROM dbo.kdza WHERE kdza_mandant = @Mandant";
      }

      #endregion

      #region Prüfungen für das Tabellen-Objekt

      /// <summary>
      /// Prüft die Tabellen-Schlüsselfelder
      /// </summary>
      /// <param name="element">der Datensatz</param>
      protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Kdza element)
      {
         // Only the client is checked. Customer and category keys of 0 are not rejected here.
         if(element.kdza_mandant <= 0)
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
      public override GlobaleDefinitionen.Kdza ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
      {
         var gefuelltesObjekt = new GlobaleDefinitionen.Kdza();
         gefuelltesObjekt.kdza_mandant = _ErmittleWert<byte>(datensatz, "kdza_mandant");
         gefuelltesObjekt.kdza_key_kund = _ErmittleWert<int>(datensatz, "kdza_key_kund");
         gefuelltesObjekt.kdza_key_kdat = _ErmittleWert<int>(datensatz, "kdza_key_kdat");
         gefuelltesObjekt.kdza_editor = _ErmittleWert<short>(datensatz, "kdza_editor");
         gefuelltesObjekt.kdza_editdat = _ErmittleWert<System.DateTime>(datensatz, "kdza_editdat");
         // Marks the row as loaded, not Neu.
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
      protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Kdza element)
      {
         // Shared by insert and update, which together use all five names.
         System.Data.IDataParameter[] dataParameter =
         {
            Abfragen.ErzeugeParameter("@KdzaMandant", element.kdza_mandant),
            Abfragen.ErzeugeParameter("@KdzaKeyKund", element.kdza_key_kund),
            Abfragen.ErzeugeParameter("@KdzaKeyKdat", element.kdza_key_kdat),
            Abfragen.ErzeugeParameter("@KdzaEditor", element.kdza_editor),
            Abfragen.ErzeugeParameter("@KdzaEditdat", element.kdza_editdat)
         };
         return dataParameter;
      }

      /// <summary>
      /// Erstellt die Parameter, die ein gefülltes Tabellen-Objekt für den Sql-Befehl zum Löschen benötigt
      /// </summary>
      /// <param name="element">Das gefüllte Tabellen-Objekt</param>
      /// <returns>Die Datenbank-Parameter für den Sql-Befehl zum Löschen</returns>
      protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Kdza element)
      {
         // All three key parts are needed. With fewer the delete would not match a single row.
         System.Data.IDataParameter[] dataParameter =
         {
            Abfragen.ErzeugeParameter("@KdzaMandant", element.kdza_mandant),
            Abfragen.ErzeugeParameter("@KdzaKeyKund", element.kdza_key_kund),
            Abfragen.ErzeugeParameter("@KdzaKeyKdat", element.kdza_key_kdat)
         };
         return dataParameter;
      }

      #endregion

      /// <summary>
      /// setzt die aktuellen Fehlermeldungen für das Element
      /// </summary>
      /// <param name="element">das gefüllte Tabellen-Objekt</param>
      protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Kdza element)
      {
         // Unlike Kdat and Kdte, no inserted key is recorded here.
         AktuelleFehlermeldungen = new GlobaleDefinitionen.KdzaPruefung().Pruefe(element);
      }
   }
}

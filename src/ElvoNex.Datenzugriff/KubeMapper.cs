namespace ElvoNex.Datenzugriff
{
   /// <summary>
   /// Mapper for dbo.kube, keyed by kube_Kube, kube_StatusKE and client.
   /// </summary>
   public class KubeMapper : DatenMapper<GlobaleDefinitionen.Kube>, IKubeMapper
   {
      #region Definiere Sql-Statements

      /// <summary>
      /// Definiert die Sql-Anweisungen die nicht mit Massenoperationen generiert werden können
      /// </summary>
      protected override void _DefiniereZusaetzlicheSqlStatements()
      {
         _SqlSelectKurzliste = "SELECT kube_mandant FROM dbo.kube WHERE kube_mandant = @Mandant";
      }

      /// <summary>
      /// Definiert die Sql-Anweisungen für die Tabelle
      /// </summary>
      protected override void _DefiniereGenerierteSqlStatements()
      {
         // The parameter names in the statements below must match the two parameter lists of this
         // class.
         _SqlSelectAlle = "SELECT * FROM dbo.kube WHERE kube_mandant = @Mandant";
         // The column spelling here matches the names read in ErzeugeDatenObjektAus, so both must
         // change together.
         _SqlSelectEinen = @"SELECT * FROM dbo.kube
 WHERE kube_Kube = @KubeKube
   AND kube_StatusKE = @KubeStatusKE
   AND kube_mandant = @KubeMandant";
         _SqlDelete = @"DELETE FROM dbo.kube
 WHERE kube_Kube = @KubeKube
   AND kube_StatusKE = @KubeStatusKE
   AND kube_mandant = @KubeMandant";
         // The three key columns are only used to find the row, never updated.
         _SqlUpdate = @" UPDATE dbo.kube
    SET kube_Bez = @KubeBez,
        kube_editor = @KubeEditor,
        kube_Editdat = @KubeEditdat
 WHERE kube_Kube = @KubeKube
   AND kube_StatusKE = @KubeStatusKE
   AND kube_mandant = @KubeMandant";
         _SqlInsert = @"INSERT dbo.kube
        (kube_Kube, kube_StatusKE, kube_mandant,
         kube_Bez,
         kube_editor, kube_Editdat)
 VALUES (@KubeKube, @KubeStatusKE, @KubeMandant,
         @KubeBez, 
         @KubeEditor, @KubeEditdat)";
         // Removes every row of the client.
         _SqlDeleteFuerFilter = @"DELETE FROM dbo.kube WHERE kube_mandant = @Mandant";
      }

      #endregion

      #region Prüfungen für das Tabellen-Objekt

      /// <summary>
      /// Prüft die Tabellen-Schlüsselfelder
      /// </summary>
      /// <param name="element">der Datensatz</param>
      protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Kube element)
      {
         // Status and client must both be greater than 0. kube_kube itself is not checked.
         if(element.kube_statuske <= 0 || element.kube_mandant <= 0)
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
      public override GlobaleDefinitionen.Kube ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
      {
         var gefuelltesObjekt = new GlobaleDefinitionen.Kube();
         // kube_Kube is read as decimal, so the key is not limited to whole numbers of int range.
         gefuelltesObjekt.kube_kube = _ErmittleWert<decimal>(datensatz, "kube_Kube");
         gefuelltesObjekt.kube_statuske = _ErmittleWert<byte>(datensatz, "kube_StatusKE");
         gefuelltesObjekt.kube_mandant = _ErmittleWert<byte>(datensatz, "kube_mandant");
         gefuelltesObjekt.kube_bez = _ErmittleWert<string>(datensatz, "kube_Bez");
         gefuelltesObjekt.kube_editor = _ErmittleWert<short>(datensatz, "kube_editor");
         gefuelltesObjekt.kube_editdat = _ErmittleWert<System.DateTime>(datensatz, "kube_Editdat");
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
      protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Kube element)
      {
         // Shared by insert and update, which use all six names.
         System.Data.IDataParameter[] dataParameter =
         {
            Abfragen.ErzeugeParameter("@KubeKube", element.kube_kube),
            Abfragen.ErzeugeParameter("@KubeStatusKE", element.kube_statuske),
            Abfragen.ErzeugeParameter("@KubeMandant", element.kube_mandant),
            Abfragen.ErzeugeParameter("@KubeBez", element.kube_bez),
            Abfragen.ErzeugeParameter("@KubeEditor", element.kube_editor),
            Abfragen.ErzeugeParameter("@KubeEditdat", element.kube_editdat)
         };
         return dataParameter;
      }

      /// <summary>
      /// Erstellt die Parameter, die ein gefülltes Tabellen-Objekt für den Sql-Befehl zum Löschen benötigt
      /// </summary>
      /// <param name="element">Das gefüllte Tabellen-Objekt</param>
      /// <returns>Die Datenbank-Parameter für den Sql-Befehl zum Löschen</returns>
      protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Kube element)
      {
         // The key needs all three parts, in the same names as _SqlSelectEinen and _SqlDelete.
         System.Data.IDataParameter[] dataParameter =
         {
            Abfragen.ErzeugeParameter("@KubeKube", element.kube_kube),
            Abfragen.ErzeugeParameter("@KubeStatusKE", element.kube_statuske),
            Abfragen.ErzeugeParameter("@KubeMandant", element.kube_mandant)
         };
         return dataParameter;
      }

      #endregion

      /// <summary>
      /// setzt die aktuellen Fehlermeldungen für das Element
      /// </summary>
      /// <param name="element">das gefüllte Tabellen-Objekt</param>
      protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Kube element)
      {
         // The messages are replaced by this check. No inserted key is recorded for this table.
         AktuelleFehlermeldungen = new GlobaleDefinitionen.KubePruefung().Pruefe(element);
      }
   }
}

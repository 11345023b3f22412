namespace ElvoNex.Datenzugriff
{
   using GlobaleDefinitionen.Extensions;

   /// <summary>
   /// Read-only mapper for sizes with their stock. Saving, deleting and the key check all throw
   /// NotSupportedException, so only the read methods are usable.
   /// </summary>
   public class GroesseSucheMitBestandMapper : DatenMapper<GlobaleDefinitionen.GroesseSuche>, IGroesseSucheMitBestandMapper
   {
      #region Datenbankobjekte und Sql-Anweisungen

      /// <summary>
      /// Sql-Anweisung für den Sql-Befehl, der die Größen und die Bestände abholt
      /// </summary>
      private string _SqlSelectGroessenMitBestand;
      private string _AgruGg;
      private int _KeyAgru;
      private int _KeyAaus;
      private byte _Mandant;
      private int _KeyFiliAbgebendeFili;
      private int _KeyFiliUmsatzFili;

      #endregion

      #region Definiere Sql-Statements

      /// <summary>
      /// Definiert die Sql-Anweisungen für die Tabelle
      /// </summary>
      protected override void _DefiniereGenerierteSqlStatements()
      {
         // Filters by client only, with no size group or stock joins.
         _SqlSelectAlle = "SELECT * FROM dbo.grps WHERE grps_mandant = @Mandant";
         // The first two LEFT JOINs on abes fetch the stock of the giving branch and of the sales
         // branch. The third join has no branch condition and is summed over all branches. ISNULL
         // turns a missing stock row into 0 and a missing branch key into the requested one, so
         // every size of the group is returned even without stock. Example: stock 3, 5 and 2 in
         // three branches gives bestand_summe 10. The summe join repeats each size row once per
         // branch, so the GROUP BY must list exactly the same ISNULL expressions as the SELECT.
         // The where placeholder must be replaced or removed before execution, because left as it
         // is the text is not valid SQL.
         _SqlSelectGroessenMitBestand = @"
   SELECT grps_pos_ref, grps_groesse, grps_druck, grps_gg, 
          ISNULL(abes.abes_m_bestand, 0) abes_m_bestand_abg, 
          ISNULL(abes.abes_key_fili, @KeyFiliAbgebendeFili) abes_key_fili_abgebende,
          ISNULL(ums.abes_m_bestand, 0) abes_m_bestand_ums, 
          ISNULL(ums.abes_key_fili, @KeyFiliUmsatzFili) abes_key_fili_umsatz,
          SUM(ISNULL(summe.abes_m_bestand, 0)) bestand_summe
     FROM dbo.grps
LEFT JOIN dbo.abes
       ON abes_mandant = @Mandant
      AND abes_pos_ref = grps_pos_ref
      AND abes_key_aaus = @KeyAaus
      AND abes_key_agru = @KeyAgru 
      AND abes_key_fili = @KeyFiliAbgebendeFili
LEFT JOIN dbo.abes ums
       ON ums.abes_mandant = @Mandant
      AND ums.abes_pos_ref = grps_pos_ref
      AND ums.abes_key_aaus = @KeyAaus
      AND ums.abes_key_agru = @KeyAgru 
      AND ums.abes_key_fili = @KeyFiliUmsatzFili
LEFT JOIN dbo.abes summe
       ON summe.abes_mandant = @Mandant
      AND summe.abes_pos_ref = grps_pos_ref
      AND summe.abes_key_aaus = @KeyAaus
      AND summe.abes_key_agru = @KeyAgru
    WHERE grps_mandant = @Mandant
      AND grps_gg = @Gg
      <<PlatzhalterWhere>>
GROUP BY grps_pos_ref, grps_groesse, grps_druck, grps_gg, 
          ISNULL(abes.abes_m_bestand, 0), 
          ISNULL(abes.abes_key_fili, @KeyFiliAbgebendeFili),
          ISNULL(ums.abes_m_bestand, 0),
          ISNULL(ums.abes_key_fili, @KeyFiliUmsatzFili)
";
      }

      #endregion

      #region Erstelle DatenObjekte

      /// <summary>
      /// Holt das Suchergebnis
      /// </summary>
      /// <param name="serverParameter">Server-Parameter</param>
      /// <param name="suchText">Der Suchtext</param>
      /// <param name="maximaleAnzahlTreffer">Die maximale Anzahl Treffer</param>
      /// <param name="filter">Ein zusätzlicher Filter</param>
      /// <returns>Die gefundenen Größen</returns>
      public override System.Collections.ObjectModel.ObservableCollection<GlobaleDefinitionen.GroesseSuche> HoleSuchergebnis(GlobaleDefinitionen.ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer, string filter = "")
      {
         _PruefeServerParameter(serverParameter);

         var groessengangBearbeiter = new GlobaleDefinitionen.GroessengangGroesseBestandBearbeiter();
         // Splits the search text into size, size group and the keys that fill the query
         // parameters.
         GlobaleDefinitionen.GroessengangBestandBearbeiterErgebnis groessengangBearbeiterErgebnis = groessengangBearbeiter.ZerlegeEingabe(suchText);

         // The narrowed query runs only if a size could be parsed. Its result is used only if it
         // has exactly one row. Zero or several rows fall through to the query without the size
         // filter.
         if (!string.IsNullOrEmpty(groessengangBearbeiterErgebnis.groesse))
         {
            // Adds the size condition at the placeholder, so @Groesse is referenced only in this
            // variant.
            string sqlStatement = _SqlSelectGroessenMitBestand.Replace("<<PlatzhalterWhere>>", "AND grps_groesse = @Groesse");
            System.Collections.ObjectModel.ObservableCollection<GlobaleDefinitionen.GroesseSuche> groessenListe = _FuehreSqlStatementAus(serverParameter, _ErstelleSuchParameter(serverParameter, groessengangBearbeiterErgebnis), string.Format(sqlStatement, maximaleAnzahlTreffer));

            if (groessenListe.Count == 1)
            {
               // Wenn bei der Suche mit der Größe genau einen Treffer erzielt wurde,
               // hat man ein gültiges Ergebnis gefunden und kann dieses nutzen
               return groessenListe;
            }
         }

         // Wenn man nun bis hierhin ausgeführt hat, dann gab es keinen Treffer bei der Suche mit der Größe.
         // In diesem Fall, lösche man den Where-Platzhalter heraus und führt die Suche ohne Größe aus
         string sqlSelect = _SqlSelectGroessenMitBestand.Remove("<<PlatzhalterWhere>>");
         // Without the size filter all sizes of the parsed size group are returned. The same
         // parameter set, including @Groesse, is passed again.
         return _FuehreSqlStatementAus(serverParameter, _ErstelleSuchParameter(serverParameter, groessengangBearbeiterErgebnis), string.Format(sqlSelect, maximaleAnzahlTreffer));
      }

      private System.Data.IDataParameter[] _ErstelleSuchParameter(GlobaleDefinitionen.ServerParameter serverParameter, GlobaleDefinitionen.GroessengangBestandBearbeiterErgebnis groessengangBearbeiterErgebnis)
      {
         System.Data.IDataParameter[] dataParameter =
         {
            Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
            Abfragen.ErzeugeParameter("@Gg", groessengangBearbeiterErgebnis.grga),
            Abfragen.ErzeugeParameter("@Groesse", groessengangBearbeiterErgebnis.groesse),
            Abfragen.ErzeugeParameter("@KeyAgru", groessengangBearbeiterErgebnis.keyAgru),
            Abfragen.ErzeugeParameter("@KeyAaus", groessengangBearbeiterErgebnis.keyAaus),
            Abfragen.ErzeugeParameter("@KeyFiliAbgebendeFili", groessengangBearbeiterErgebnis.keyFiliAbg),
            Abfragen.ErzeugeParameter("@KeyFiliUmsatzFili", groessengangBearbeiterErgebnis.keyFiliUms)
         };
         return dataParameter;
      }
      
      /// <summary>
      /// Holt alle zur Auswahl stehenden Größen mit ihrem Bestand
      /// </summary>
      /// <returns>Die Liste der Größen</returns>
      public System.Collections.ObjectModel.ObservableCollection<GlobaleDefinitionen.GroesseSuche> HoleGroessenMitBestand(GlobaleDefinitionen.ServerParameter parameter, string agruGg, int keyAgru, int keyAaus, int keyFiliAbgebendeFili, int keyFiliUmsatzFili)
      {
         // These fields hold the values of the latest call. _ErzeugeDataParameter reads them, so
         // they must be set before it runs.
         _Mandant = parameter.Mandant;
         _AgruGg = agruGg;
         _KeyAgru = keyAgru;
         _KeyAaus = keyAaus;
         _KeyFiliAbgebendeFili = keyFiliAbgebendeFili;
         _KeyFiliUmsatzFili = keyFiliUmsatzFili;

         // This path never filters by size, so the full list of the size group is loaded.
         string sqlStatement = _SqlSelectGroessenMitBestand.Remove("<<PlatzhalterWhere>>");
         System.Data.IDataParameter[] dataParameter = _ErzeugeDataParameter();
         return _FuehreSqlStatementAus(parameter, dataParameter, sqlStatement);
      }

      private System.Data.IDataParameter[] _ErzeugeDataParameter()
      {
         System.Data.IDataParameter[] dataParameter =
         {
            Abfragen.ErzeugeParameter("@Mandant", _Mandant),
            Abfragen.ErzeugeParameter("@Gg", _AgruGg),
            Abfragen.ErzeugeParameter("@KeyAgru", _KeyAgru),
            Abfragen.ErzeugeParameter("@KeyAaus", _KeyAaus),
            Abfragen.ErzeugeParameter("@KeyFiliAbgebendeFili", _KeyFiliAbgebendeFili),
            Abfragen.ErzeugeParameter("@KeyFiliUmsatzFili", _KeyFiliUmsatzFili)
         };
         return dataParameter;
      }

      /// <summary>
      /// Erstellt ein vollständig gefülltes Tabellen-Objekt
      /// </summary>
      /// <param name="datensatz">der Datensatz aus der Datenbank</param>
      /// <returns>das gefüllte Tabellen-Objekt</returns>
      public override GlobaleDefinitionen.GroesseSuche ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
      {
         // Only these columns are mapped. grps_gg and the two branch key columns of the query are
         // not read, and no Status is set. grps_pos_ref is read as byte.
         var gefuelltesObjekt = new GlobaleDefinitionen.GroesseSuche
         { 
            grps_pos_ref = _ErmittleWert<byte>(datensatz, "grps_pos_ref"),
            grps_groesse = _ErmittleWert<string>(datensatz, "grps_groesse"),
            grps_druck = _ErmittleWert<string>(datensatz, "grps_druck"),
            abes_m_bestand_abg = _ErmittleWert<decimal>(datensatz, "abes_m_bestand_abg"),
            abes_m_bestand_ums = _ErmittleWert<decimal>(datensatz, "abes_m_bestand_ums"),
            bestand_summe = _ErmittleWert<decimal>(datensatz, "bestand_summe")
         };
         return gefuelltesObjekt;
      }

      #endregion

      #region Prüfungen für das Tabellen-Objekt

      /// <summary>
      /// Prüft die Tabellen-Schlüsselfelder
      /// </summary>
      /// <param name="element">der Datensatz</param>
      protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.GroesseSuche element)
      {
         throw new System.NotSupportedException();
      }

      #endregion

      #region Erstelle DataParameter

      /// <summary>
      /// Erstellt die Parameter, die ein gefülltes Tabellen-Objekt für den Sql-Befehl zum Löschen benötigt
      /// </summary>
      /// <param name="element">Das gefüllte Tabellen-Objekt</param>
      /// <returns>Die Datenbank-Parameter für den Sql-Befehl zum Löschen</returns>
      protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.GroesseSuche element)
      {
         throw new System.NotSupportedException();
      }

      /// <summary>
      /// Erstellt die Parameter, die ein gefülltes Tabellen-Objekt für den Sql-Befehl zum Speichern benötigt
      /// </summary>
      /// <param name="element">Das gefüllte Tabellen-Objekt</param>
      /// <returns>Die Datenbank-Parameter für den Sql-Befehl zum Speichern</returns>
      protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.GroesseSuche element)
      {
         throw new System.NotSupportedException();
      }

      #endregion
   }
}

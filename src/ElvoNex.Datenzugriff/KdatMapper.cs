using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
   /// <summary>
   /// Mapper for dbo.kdat, keyed by client and kdat_key_kdat.
   /// </summary>
   public class KdatMapper : DatenMapper<Kdat>, IKdatMapper
   {
      #region Datenbankobjekte und Sql-Anweisungen

      /// <summary>
      /// Sql-Anweisung für den Sql-Befehl, der alle nutzbaren Kategorien ermittelt
      /// </summary>
      private string _SqlSelectVerwendete;

      /// <summary>
      /// Sql-Anweisung für den Sql-Befehl, der alle nutzbaren Kategorien für einen Kunden ermittelt
      /// </summary>
      private string _SqlSelectVerwendeteFuerKunde;

      #endregion

      #region Definiere Sql-Statements

      /// <summary>
      /// Definiert die Sql-Anweisungen die nicht mit Massenoperationen generiert werden können
      /// </summary>
      protected override void _DefiniereZusaetzlicheSqlStatements()
      {
         // The short list returns only the client column.
         _SqlSelectKurzliste = "SELECT kdat_mandant FROM dbo.kdat WHERE kdat_mandant = @Mandant";

         // The inner joins limit the result to categories assigned to at least one existing
         // customer. DISTINCT is needed because a category assigned to several customers would
         // otherwise appear once per assignment.
         _SqlSelectVerwendete = @"
SELECT DISTINCT kdat_key_kdat, kdat_gruppe, kdat_bez FROM dbo.kdat 
  INNER JOIN dbo.kdza ON kdza_mandant = kdat_mandant AND kdat_key_kdat = kdza_key_kdat
  INNER JOIN dbo.kund ON kund_mandant = kdat_mandant AND kdza_key_kund = kund_key_kund
 WHERE kdat_mandant = @Mandant
 ORDER BY kdat_key_kdat";

         // Same as the list above, restricted to the assignments of one customer. An unknown
         // customer key gives an empty list.
         _SqlSelectVerwendeteFuerKunde = @"
SELECT DISTINCT kdat_key_kdat, kdat_gruppe, kdat_bez FROM dbo.kdat 
  INNER JOIN dbo.kdza ON kdza_mandant = kdat_mandant AND kdat_key_kdat = kdza_key_kdat
  INNER JOIN dbo.kund ON kund_mandant = kdat_mandant AND kdza_key_kund = kund_key_kund
 WHERE kdat_mandant = @Mandant
   AND kdza_key_kund = @KeyKund
 ORDER BY kdat_key_kdat";
      }

      #endregion

      #region Erstelle DatenObjekte

      /// <summary>
      /// Holt die Liste der überhaupt nutzbaren Kunden-Kategorien
      /// </summary>
      /// <param name="serverParameter">Server-Parameter</param>
      /// <returns>Die Liste der Kunden-Kategorien</returns>
      public ObservableCollection<Kdat> HoleAlleVerwendeten(ServerParameter serverParameter)
      {
         _PruefeServerParameter(serverParameter);
         _Initialisiere();
         return _FuehreSqlStatementAus(serverParameter, _SqlSelectVerwendete);
      }

      /// <summary>
      /// Holt die Liste der überhaupt nutzbaren Kunden-Kategorien für den Kunden
      /// </summary>
      /// <param name="serverParameter">Server-Parameter</param>
      /// <param name="keyKund">der Schlüssel des Kunden</param>
      /// <returns>Die Liste der Kunden-Kategorien für den Kunden</returns>
      public ObservableCollection<Kdat> HoleAlleVerwendetenFuerKunde(ServerParameter serverParameter, int keyKund)
      {
         _PruefeServerParameter(serverParameter);
         _Initialisiere();
         IDataParameter[] dataParameter =
         {
            Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
            Abfragen.ErzeugeParameter("@KeyKund", keyKund)
         };
         return _FuehreSqlStatementAus(serverParameter, dataParameter, _SqlSelectVerwendeteFuerKunde);
      }

      #endregion

      /// <summary>
      /// setzt die aktuellen Fehlermeldungen für das Element
      /// </summary>
      /// <param name="element">das gefüllte Tabellen-Objekt</param>
      protected override void _SetzeAktuelleFehlermeldungenFuer(Kdat element)
      {
         // The messages are replaced by the result of this check, not merged with earlier ones.
         AktuelleFehlermeldungen = new KdatPruefung().Pruefe(element);

         // InvariantCulture keeps the key text free of culture-specific formatting, e.g. key 1234
         // always gives "1234".
         if (element.Status == ElementStatus.Neu)
         {
            // Nach einem insert soll der Schlüssel aus der Datenbank ermittelt werden können
            AktuelleFehlermeldungen.EingefuegterSchluessel = element.kdat_key_kdat.ToString(CultureInfo.InvariantCulture);
         }
      }

      #region Definiere Sql-Statements

      /// <summary>
      /// Definiert die Sql-Anweisungen für die Tabelle
      /// </summary>
      protected override void _DefiniereGenerierteSqlStatements()
      {
         _SqlSelectAlle = "SELECT * FROM dbo.kdat WHERE kdat_mandant = @Mandant";
         // The parameter names here and in _SqlDelete must match
         // _ErstelleParameterListeFuerLoeschung. The names in _SqlUpdate and _SqlInsert must match
         // _ErstelleParameterListeFuerSpeicherung.
         _SqlSelectEinen = @"SELECT * FROM dbo.kdat
 WHERE kdat_mandant = @KdatMandant
   AND kdat_key_kdat = @KdatKeyKdat";
         _SqlDelete = @"DELETE FROM dbo.kdat
 WHERE kdat_mandant = @KdatMandant
   AND kdat_key_kdat = @KdatKeyKdat";
         // Key columns are only used to find the row, never changed. Changing a key takes a delete
         // and an insert.
         _SqlUpdate = @" UPDATE dbo.kdat
    SET kdat_gruppe = @KdatGruppe,
        kdat_bez = @KdatBez,
        kdat_editor = @KdatEditor,
        kdat_editdat = @KdatEditdat
 WHERE kdat_mandant = @KdatMandant
   AND kdat_key_kdat = @KdatKeyKdat";
         _SqlInsert = @"INSERT dbo.kdat
        (kdat_mandant, kdat_key_kdat, kdat_gruppe,
         kdat_bez,
         kdat_editor, kdat_editdat)
 VALUES (@KdatMandant, @KdatKeyKdat, @KdatGruppe, 
         @KdatBez, 
         @KdatEditor, @KdatEditdat)";
         // Removes every category of the client.
         _SqlDeleteFuerFilter = @"DELETE FROM dbo.kdat WHERE kdat_mandant = @Mandant";
      }

      #endregion

      #region Prüfungen für das Tabellen-Objekt

      /// <summary>
      /// Prüft die Tabellen-Schlüsselfelder
      /// </summary>
      /// <param name="element">der Datensatz</param>
      protected override void _PruefeSchluesselFelder(Kdat element)
      {
         // Only the client is checked, so a kdat_key_kdat of 0 passes here.
         if(element.kdat_mandant <= 0)
         {
            throw new ArgumentException();
         }
      }

      #endregion

      #region Erstelle DatenObjekte

      /// <summary>
      /// Erstellt ein vollständig gefülltes Tabellen-Objekt
      /// </summary>
      /// <param name="datensatz">der Datensatz aus der Datenbank</param>
      /// <returns>das gefüllte Tabellen-Objekt</returns>
      public override Kdat ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
      {
         var gefuelltesObjekt = new Kdat();
         gefuelltesObjekt.kdat_mandant = _ErmittleWert<byte>(datensatz, "kdat_mandant");
         gefuelltesObjekt.kdat_key_kdat = _ErmittleWert<int>(datensatz, "kdat_key_kdat");
         gefuelltesObjekt.kdat_gruppe = _ErmittleWert<string>(datensatz, "kdat_gruppe");
         gefuelltesObjekt.kdat_bez = _ErmittleWert<string>(datensatz, "kdat_bez");
         gefuelltesObjekt.kdat_editor = _ErmittleWert<short>(datensatz, "kdat_editor");
         gefuelltesObjekt.kdat_editdat = _ErmittleWert<System.DateTime>(datensatz, "kdat_editdat");
         // Loaded rows are not Neu, so _SetzeAktuelleFehlermeldungenFuer records no inserted key
         // for them.
         gefuelltesObjekt.Status = ElementStatus.Geladen; // Der Status muss in Abschnitt stehen
         return gefuelltesObjekt;
      }

      #endregion

      #region Erstelle DataParameter

      /// <summary>
      /// Erstellt die Parameter, die ein gefülltes Tabellen-Objekt für den Sql-Befehl zum Speichern benötigt
      /// </summary>
      /// <param name="element">Das gefüllte Tabellen-Objekt</param>
      /// <returns>Die Datenbank-Parameter für den Sql-Befehl zum Speichern</returns>
      protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kdat element)
      {
         // The same list serves insert and update, and both statements use all six names.
         System.Data.IDataParameter[] dataParameter =
         {
            Abfragen.ErzeugeParameter("@KdatMandant", element.kdat_mandant),
            Abfragen.ErzeugeParameter("@KdatKeyKdat", element.kdat_key_kdat),
            Abfragen.ErzeugeParameter("@KdatGruppe", element.kdat_gruppe),
            Abfragen.ErzeugeParameter("@KdatBez", element.kdat_bez),
            Abfragen.ErzeugeParameter("@KdatEditor", element.kdat_editor),
            Abfragen.ErzeugeParameter("@KdatEditdat", element.kdat_editdat)
         };
         return dataParameter;
      }

      /// <summary>
      /// Erstellt die Parameter, die ein gefülltes Tabellen-Objekt für den Sql-Befehl zum Löschen benötigt
      /// </summary>
      /// <param name="element">Das gefüllte Tabellen-Objekt</param>
      /// <returns>Die Datenbank-Parameter für den Sql-Befehl zum Löschen</returns>
      protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kdat element)
      {
         // Also fits _SqlSelectEinen, which uses the same two key names.
         System.Data.IDataParameter[] dataParameter =
         {
            Abfragen.ErzeugeParameter("@KdatMandant", element.kdat_mandant),
            Abfragen.ErzeugeParameter("@KdatKeyKdat", element.kdat_key_kdat)
         };
         return dataParameter;
      }

      #endregion
   }
}

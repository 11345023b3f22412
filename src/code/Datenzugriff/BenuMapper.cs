using System.Linq;

namespace ElvoNex.Datenzugriff
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using GlobaleDefinitionen;
    using GlobaleDefinitionen.Extensions;

    /// <summary>
    /// Die Klasse BenuMapper
    /// Ist verantwortlich fuer den Datenaustausch zwischen einer Tabelle "benu" einer relationalen Datenbank.
    /// </summary>
    public class BenuMapper : DatenMapper<Benu>, IBenuMapper  
    {
        private string _SqlSelectAlleInRolle;
        private string _SqlSelectAlleMitBezeichnung;
        private string _SqlSelectNeueUserId;

        #region Zusatzmethoden

        /// <summary>
        /// Definiert ueber den BenuMapper hinaus Sql-Statements 
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Lists only users with neither deletion mark set who have a robe row for the mandant.
            // A user with several robe rows for the same mandant comes back once per row, because
            // of the inner join.
            this._SqlSelectAlleInRolle = "SELECT * FROM dbo.benu inner join dbo.robe on dbo.benu.benu_userid=dbo.robe.robe_userid WHERE dbo.benu.benu_DelEditor IS NULL AND dbo.benu.benu_DelDat IS NULL AND dbo.robe.robe_mandant=@Mandant";
            // The LEFT JOIN keeps users whose benu_sprache has no spra entry for the mandant;
            // their spra_bez then carries no value. Unlike the role query, this statement does not
            // test the deletion marks.
            this._SqlSelectAlleMitBezeichnung = "SELECT * FROM dbo.benu LEFT JOIN dbo.spra ON spra_spr = benu_sprache AND spra_mandant = @Mandant";
            // Returns the row with the highest benu_userid in the whole table. There is no mandant
            // condition.
            this._SqlSelectNeueUserId = "SELECT TOP 1 * FROM dbo.benu ORDER BY benu_userid DESC";
        }

        /// <summary>
        /// Holt für einen Mandanten alle Datensätze der Tabelle "benu", bei denen die Löschmarkierung nicht gesetzt ist
        /// sowie die Mitarbeiter und deren die Zugriffsrollen aus Filterkriterien
        /// /// </summary>  
        /// <param name="serverParameter">Die Datenbank Parameter</param>
        /// <param name="filterkriterien">Die Filterkriterien, auf die sich die Daten beziehen</param>    
        /// <returns>Liste von Objekten der Art Benu</returns>
        public ObservableCollection<Benu> HoleAlleInRolle(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            return this._HoleAlleFuerFilter(serverParameter, filterkriterien, this._SqlSelectAlleInRolle);
        }

        /// <summary>
        /// Holt fuer einen Mandanten alle Datensaetze der Tabelle "benu" aus Filterkriterien
        /// /// </summary>  
        /// <param name="parameter">Die Datenbank Parameter</param>
        /// <param name="filterkriterien">Die Filterkriterien, auf die sich die Daten beziehen</param>    
        /// <returns>Liste von Objekten der Art Benu</returns>
        public ObservableCollection<Benu> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return this._HoleAlleFuerFilter(parameter, filterkriterien, this._SqlSelectAlleMitBezeichnung);
        }
        /// <summary>
        /// Ermittelt den letzten gespeicherte User 
        /// </summary>
        /// <param name="parameter">Die Datenbank Parameter</param>
        /// <returns>, gibt letzte UserId aus</returns>
        public int HoleLetzteUserId(ServerParameter parameter)
        {
            // An empty table yields 0. _PruefeSchluesselFelder rejects 0 as a key, so this value
            // can never be stored unchanged.
            var liste = this._FuehreSqlStatementAus(parameter, this._SqlSelectNeueUserId);
            return liste.HatElemente() ? liste.First().benu_userid : 0;
        }
        #endregion

        #region AbstrakteVerhalten

        /// <summary>
        /// Aktualisiert ueber die allgemeine Methode hinaus ein Datenobjekt der Art "Benu"
        /// </summary>
        /// <param name="datensatz">Datensatz, der aus der Datenbank gelesen wurde</param>
        /// <param name="element">Das zu aktualisierenden Element</param>
        /// <returns>Das aktualisierte Element</returns>
        protected override Benu _AktualisiereDatenobjektAus(System.Data.IDataRecord datensatz, Benu element)
        {
            // The spra_bez column exists only in results of the statement that joins spra. The
            // other benu statements return no such column.
            element.spra_bez = this._ErmittleWert<string>(datensatz, "spra_bez");
            return element;
        }


        /// <summary>
        /// Definiert die von der Klasse DatenMapper verwendeten Sql-Statements anhand den Vorgaben definiert in GenerierteSqlStatements.cs.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
          this._SqlSelectAlle = "SELECT * FROM dbo.benu";
          this._SqlSelectEinen = "SELECT * FROM dbo.benu WHERE benu_userid = @BenuUserid";
          this._SqlDelete = "DELETE FROM dbo.benu WHERE benu_userid = @BenuUserid";
          // Every column except benu_userid is overwritten from the element. The key itself cannot
          // change through an update.
          this._SqlUpdate = " UPDATE dbo.benu    SET benu_recordtyp = @BenuRecordtyp,        benu_login = @BenuLogin,        benu_passwort = @BenuPasswort,        benu_editor = @BenuEditor,        benu_Editdat = @BenuEditdat,        benu_Anlagedatum = @BenuAnlagedatum,        benu_DelEditor = @BenuDelEditor,        benu_DelDat = @BenuDelDat,        benu_domainlogin = @BenuDomainlogin,        benu_sprache = @BenuSprache,        benu_web_passwort = @BenuWebPasswort,        benu_name = @BenuName,        benu_email = @BenuEmail,        benu_telefon = @BenuTelefon WHERE benu_userid = @BenuUserid";
          // benu_userid is supplied by the caller, not generated by the table. It must be set to a
          // positive value before insert.
          this._SqlInsert = "INSERT dbo.benu (benu_userid, benu_recordtyp, benu_login, benu_passwort,   benu_editor, benu_Editdat, benu_Anlagedatum, benu_DelEditor,   benu_DelDat, benu_domainlogin, benu_sprache, benu_web_passwort,   benu_name, benu_email, benu_telefon) VALUES (@BenuUserid, @BenuRecordtyp, @BenuLogin, @BenuPasswort,   @BenuEditor, @BenuEditdat, @BenuAnlagedatum, @BenuDelEditor,   @BenuDelDat, @BenuDomainlogin, @BenuSprache, @BenuWebPasswort,   @BenuName, @BenuEmail, @BenuTelefon)";
          // This delete has no WHERE clause and no mandant condition. No statement here gives benu
          // a mandant column.
          this._SqlDeleteFuerFilter = "DELETE FROM dbo.benu";
        }
        /// <summary>
        /// Prueft ob bei einem "Benu"-Element alle Schluesselfelder gesetzt sind
        /// </summary>
        /// <param name="element">Das zu pruefende Element</param>
        protected override void _PruefeSchluesselFelder(Benu element)
        {
          // benu_userid is the only key. Zero or a negative value means no id has been assigned
          // yet.
          if(element.benu_userid <= 0)
          {
            throw new System.ArgumentException();
          }
        }

       /// <summary>
       /// Erzeugt in Abhaengigkeit von einem Datensatz ein entsprechendes Datenobjekt der Art "Benu"
       /// </summary>
       /// <param name="datensatz">Datensatz der aus der Datenbank gelesen wurde</param>
       /// <returns>Liefert Element der Art "Benu"</returns>
       public override Benu ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
       {
         var element = new Benu();

         // The id is read as short here, while HoleLetzteUserId returns it widened to int.
         element.benu_userid = this._ErmittleWert<short>(datensatz, "benu_userid");
         element.benu_recordtyp = this._ErmittleWert<byte>(datensatz, "benu_recordtyp");
         element.benu_login = this._ErmittleWert<string>(datensatz, "benu_login");
         element.benu_passwort = this._ErmittleWert<string>(datensatz, "benu_passwort");
         element.benu_editor = this._ErmittleWert<short>(datensatz, "benu_editor");
         element.benu_editdat = this._ErmittleWert<System.DateTime>(datensatz, "benu_Editdat");
         element.benu_anlagedatum = this._ErmittleWert<System.DateTime>(datensatz, "benu_Anlagedatum");
         // Both deletion marks are nullable. The role query treats a user as active only when both
         // are null.
         element.benu_deleditor = this._ErmittleWert<short?>(datensatz, "benu_DelEditor");
         element.benu_deldat = this._ErmittleWert<System.DateTime?>(datensatz, "benu_DelDat");
         element.benu_domainlogin = this._ErmittleWert<string>(datensatz, "benu_domainlogin");
         element.benu_sprache = this._ErmittleWert<string>(datensatz, "benu_sprache");
         element.benu_web_passwort = this._ErmittleWert<string>(datensatz, "benu_web_passwort");
         element.benu_name = this._ErmittleWert<string>(datensatz, "benu_name");
         element.benu_email = this._ErmittleWert<string>(datensatz, "benu_email");
         element.benu_telefon = this._ErmittleWert<string>(datensatz, "benu_telefon");

         // Marks the new object as matching the stored row.
         element.Status = ElementStatus.Unveraendert;

         return element;
       }


      /// <summary>
      /// Erzeugt die für das Hinzufügen und Aktualisieren verwendete Parameterliste aus einem Datenobjekt.
      /// </summary>
      /// <param name="element">Datenobjekt der Art "Benu"</param>
      /// <returns>Eine Liste von Parametern zur Übergabe an eine Datenbankabfrage</returns>
      protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Benu element)
      {
        // This one list feeds both _SqlUpdate and _SqlInsert. Every placeholder of both statements
        // must appear here under the same name.
        return new System.Data.IDataParameter[]
        {
          this.Abfragen.ErzeugeParameter("@BenuUserid", element.benu_userid),
          this.Abfragen.ErzeugeParameter("@BenuRecordtyp", element.benu_recordtyp),
          this.Abfragen.ErzeugeParameter("@BenuLogin", element.benu_login),
          this.Abfragen.ErzeugeParameter("@BenuPasswort", element.benu_passwort),
          this.Abfragen.ErzeugeParameter("@BenuEditor", element.benu_editor),
          this.Abfragen.ErzeugeParameter("@BenuEditdat", element.benu_editdat),
          this.Abfragen.ErzeugeParameter("@BenuAnlagedatum", element.benu_anlagedatum),
          this.Abfragen.ErzeugeParameter("@BenuDelEditor", element.benu_deleditor),
          this.Abfragen.ErzeugeParameter("@BenuDelDat", element.benu_deldat),
          this.Abfragen.ErzeugeParameter("@BenuDomainlogin", element.benu_domainlogin),
          this.Abfragen.ErzeugeParameter("@BenuSprache", element.benu_sprache),
          this.Abfragen.ErzeugeParameter("@BenuWebPasswort", element.benu_web_passwort),
          this.Abfragen.ErzeugeParameter("@BenuName", element.benu_name),
          this.Abfragen.ErzeugeParameter("@BenuEmail", element.benu_email),
          this.Abfragen.ErzeugeParameter("@BenuTelefon", element.benu_telefon)
        };
      }

      /// <summary>
      /// Erzeugt die für das Löschen  verwendete Parameterliste aus einem Datenobjekt.
      /// </summary>
      /// <param name="element">Datenobjekt der Art "Benu"</param>
      /// <returns>Eine Liste von Parametern zur Übergabe an eine Datenbankabfrage</returns>
      protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerLoeschung(Benu element)
      {
        // Only the key, matching the single placeholder in _SqlDelete.
        return new System.Data.IDataParameter[]
        {
          this.Abfragen.ErzeugeParameter("@BenuUserid", element.benu_userid)
        };
      }


    /// <summary>
    /// Führt die Prüfroutine aus, und setzt die aufgetretenen Fehlermeldungen für das übergebene Element.
    /// </summary>
    /// <param name="element">Datenobjekt der Art "Benu"</param>
    protected override void _SetzeAktuelleFehlermeldungenFuer(Benu element)
    {
      // Replaces the previous messages instead of adding to them.
      this.AktuelleFehlermeldungen = new BenuPruefung().Pruefe(element);
    }

        #endregion
  }
}

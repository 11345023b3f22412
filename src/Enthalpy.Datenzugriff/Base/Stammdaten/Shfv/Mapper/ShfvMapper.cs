/*
 * Maps rows of the dbo.shfv table to Shfv objects and back. A row is identified by five columns
 * together: Art, Rang, key_fili, key_shop and mandant. The two Definiere methods fill the SQL
 * string fields, so they have to run before any of these statements is executed. The overrides
 * then give the DatenMapper<Shfv> base the key check, the record-to-object conversion and
 * parameter arrays whose names match those statements. LoescheShopfilialenFuer adds a bulk delete
 * of one shop's rows and reports the outcome as a FehlerObjekt.
 */
namespace ElvoNex.Datenzugriff
{
    using System;
    using System.Data;

    using GlobaleDefinitionen;
    
    /// <summary>
    /// Tabelle: shfv
    /// </summary>
    public class ShfvMapper : DatenMapper<Shfv>, IShfvMapper
    {
        #region Felder

        /// <summary>
        /// Zusätzliche SQL-Statements
        /// </summary>
        private string _SqlLoescheShopFilialen;
       
        #endregion

        #region Setup

        /// <summary>
        /// Definiert zusätzliche Sql-Statements
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list returns only shfv_mandant, one value per row of the Mandant, with
            // none of the key columns.
            _SqlSelectKurzliste =
                "SELECT shfv_mandant FROM dbo.shfv WHERE shfv_mandant = @Mandant";

            // Filters only by Mandant and shop key, so every row of that shop is removed, whatever
            // its Art, Rang or key_fili. The names @Mandant and @KeyShop must match those built in
            // _ErzeugeParameterListe.
            _SqlLoescheShopFilialen = "DELETE FROM dbo.shfv WHERE shfv_mandant = @Mandant AND shfv_key_shop = @KeyShop"; 
        }

        #endregion

        #region Methoden

        /// <summary>
        /// No exception leaves this method. On failure the short message is appended to the current
        /// error messages, and a FehlerObjekt built from the full exception text is returned. On
        /// success a FehlerObjekt from the parameterless constructor is returned.
        /// </summary>
        public FehlerObjekt LoescheShopfilialenFuer(ServerParameter serverParameter, int keyShop)
        {
            try
            {
                _LoescheShopfilialenFuer(serverParameter, keyShop);
            }
            catch (Exception ausnahme)
            {
                _ErweitereAktuelleFehlermeldungenUm("Unbekannter Fehler:\r\n" + ausnahme.Message);

                return new FehlerObjekt(ausnahme.ToString());
            }

            return new FehlerObjekt();
        }

        /// <summary>
        /// Löscht alle Shopfilialen des Shops
        /// </summary>
        /// <param name="serverParameter">Parameter der Datenbank</param>
        /// <param name="keyShop">Der Shopschlüssel</param>
        private void _LoescheShopfilialenFuer(ServerParameter serverParameter, int keyShop)
        {
            // The Mandant comes from the server parameters, not from a Shfv object, so the delete
            // stays within the caller's Mandant.
            IDataParameter[] parameterListe = _ErzeugeParameterListe(serverParameter, keyShop);
            Abfragen.FuehreStatementAus(serverParameter, _SqlLoescheShopFilialen, parameterListe, CommandType.Text);
        }

        /// <summary>
        /// Erstellt eine Parameter-Liste für die Löschung der Shopfiliale
        /// </summary>
        /// <param name="serverParameter">Parameter der Datenbank</param>
        /// <param name="keyShop">Der Shopschlüssel</param>
        /// <returns>Liste von Parametern</returns>
        private IDataParameter[] _ErzeugeParameterListe(ServerParameter serverParameter, int keyShop)
        {
            // Example: Mandant 1 and keyShop 7 delete all rows with shfv_mandant = 1 and
            // shfv_key_shop = 7.
            IDataParameter[] parameterListe =
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@KeyShop", keyShop)
            };
            return parameterListe;
        }

        #endregion

        #region Sql-Statements

        /// <summary>
        /// Definiert statischen Sql-Statements (generierte)
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The list-wide statements here and at the end filter only by @Mandant. The single-row
            // statements take the @Shfv names from the two parameter-list methods below.
            _SqlSelectAlle =
                "SELECT * FROM dbo.shfv WHERE shfv_mandant = @Mandant";

            _SqlSelectEinen =
                "SELECT * FROM dbo.shfv " +
                "WHERE shfv_Art = @ShfvArt   " +
                "AND shfv_Rang = @ShfvRang   " +
                "AND shfv_key_fili = @ShfvKeyFili   " +
                "AND shfv_key_shop = @ShfvKeyShop   " +
                "AND shfv_mandant = @ShfvMandant";

            _SqlDelete =
                "DELETE FROM dbo.shfv " +
                "WHERE shfv_Art = @ShfvArt   " +
                "AND shfv_Rang = @ShfvRang   " +
                "AND shfv_key_fili = @ShfvKeyFili   " +
                "AND shfv_key_shop = @ShfvKeyShop   " +
                "AND shfv_mandant = @ShfvMandant";

            // All other columns are part of the WHERE key, so an update can change only editor and
            // edit date, never a key value.
            _SqlUpdate =
                " UPDATE dbo.shfv " +
                "   SET shfv_editor = @ShfvEditor, " +
                "       shfv_Editdat = @ShfvEditdat " +
                "WHERE shfv_Art = @ShfvArt   " +
                "AND shfv_Rang = @ShfvRang   " +
                "AND shfv_key_fili = @ShfvKeyFili   " +
                "AND shfv_key_shop = @ShfvKeyShop   " +
                "AND shfv_mandant = @ShfvMandant";

            // Lists the same seven columns as _ErstelleParameterListeFuerSpeicherung builds
            // parameters for.
            _SqlInsert =
                "INSERT dbo.shfv " +
                "(shfv_Art, shfv_Rang, shfv_key_fili, shfv_key_shop,  " +
                "  shfv_mandant, shfv_editor, shfv_Editdat) " +
                "VALUES " +
                "(@ShfvArt, @ShfvRang, @ShfvKeyFili, @ShfvKeyShop,  " +
                "  @ShfvMandant, @ShfvEditor, @ShfvEditdat)";

            // Removes all shfv rows of the Mandant, unlike _SqlLoescheShopFilialen, which is
            // limited to one shop.
            _SqlDeleteFuerFilter =
                "DELETE FROM dbo.shfv WHERE shfv_mandant = @Mandant";
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Prüft die Schlüsselfelder eines zu speichernden Shfv-Objektes
        /// </summary>
        /// <param name="element">Zu prüfendes Shfv-Objekt</param>
        /// <exception cref="ArgumentException">Wirft bei ungültigen Schlüsselfeldinhalten eine Exception</exception>
        protected override void _PruefeSchluesselFelder(Shfv element)
        {
            // Art, Rang, shop key and Mandant must be positive, or an ArgumentException without a
            // message is thrown. shfv_key_fili is not checked, so a zero there passes.
            if (element.shfv_art <= 0
                || element.shfv_rang <= 0
                || element.shfv_key_shop <= 0
                || element.shfv_mandant <= 0) { throw new ArgumentException(); }
        }

        /// <summary>
        /// Erstellt aus einem GlobDB-Datensatz ein typisiertes Shfv-Datenobjekt
        /// </summary>
        /// <param name="datensatz">Der GlobDB-Datensatz</param>
        /// <returns>Das typisierte Datenobjekt</returns>
        public override Shfv ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var result = new Shfv();

            // Each column is read with its property's type: Art and Mandant as byte, Rang, shop
            // key and editor as Int16, and the filial key as int.
            result.shfv_art = _ErmittleWert<byte>(datensatz, "shfv_Art");
            result.shfv_rang = _ErmittleWert<Int16>(datensatz, "shfv_Rang");
            result.shfv_key_fili = _ErmittleWert<int>(datensatz, "shfv_key_fili");
            result.shfv_key_shop = _ErmittleWert<Int16>(datensatz, "shfv_key_shop");
            result.shfv_mandant = _ErmittleWert<byte>(datensatz, "shfv_mandant");
            result.shfv_editor = _ErmittleWert<Int16>(datensatz, "shfv_editor");
            result.shfv_editdat = _ErmittleWert<DateTime>(datensatz, "shfv_Editdat");

            // An object built from a record gets the Gespeichert status because it matches a
            // stored row.
            result.Status = ElementStatus.Gespeichert;

            return result;
        }

        /// <summary>
        /// Erstellt eine Liste von Parameter, die zum Speichern eines Shfv-Objektes benötigt werden
        /// </summary>
        /// <param name="element">Das zu speichernde Objekt</param>
        /// <returns>Die Liste von Parametern</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Shfv element)
        {
            // _SqlInsert and _SqlUpdate share these names. The update uses all seven: two in SET
            // and five in WHERE.
            IDataParameter[] Parameter =
            {
                Abfragen.ErzeugeParameter("@ShfvArt", element.shfv_art),
                Abfragen.ErzeugeParameter("@ShfvRang", element.shfv_rang),
                Abfragen.ErzeugeParameter("@ShfvKeyFili", element.shfv_key_fili),
                Abfragen.ErzeugeParameter("@ShfvKeyShop", element.shfv_key_shop),
                Abfragen.ErzeugeParameter("@ShfvMandant", element.shfv_mandant),
                Abfragen.ErzeugeParameter("@ShfvEditor", element.shfv_editor),
                Abfragen.ErzeugeParameter("@ShfvEditdat", element.shfv_editdat)
            };
            return Parameter;
        }

        /// <summary>
        /// Erstellt eine Liste von Parameter, die zum Löschen eines Shfv-Objektes benötigt werden
        /// </summary>
        /// <param name="element">Das zu löschende Objekt</param>
        /// <returns>Die Liste der Parameter</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Shfv element)
        {
            // Only the five key columns of the WHERE clause of _SqlDelete.
            IDataParameter[] parameterListe = 
            {
                Abfragen.ErzeugeParameter("@ShfvArt", element.shfv_art),
                Abfragen.ErzeugeParameter("@ShfvRang", element.shfv_rang),
                Abfragen.ErzeugeParameter("@ShfvKeyFili", element.shfv_key_fili),
                Abfragen.ErzeugeParameter("@ShfvKeyShop", element.shfv_key_shop),
                Abfragen.ErzeugeParameter("@ShfvMandant", element.shfv_mandant)
            };
            return parameterListe;
        }

        /// <summary>
        /// Prüft ein Shfv-Objekt und setzt ggf. die AktuelleFehlermeldung
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Shfv element)
        {
            // This assignment replaces any earlier messages, including those appended by
            // LoescheShopfilialenFuer.
            AktuelleFehlermeldungen = new ShfvPruefung().Pruefe(element);
        }

        #endregion
    }
}

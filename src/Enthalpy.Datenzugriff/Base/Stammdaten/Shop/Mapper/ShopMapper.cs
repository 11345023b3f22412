/*
 * Maps rows of the dbo.shop table, keyed by shop key and Mandant, to Shop objects and back, and
 * adds two reads of its own. The Definiere methods fill the inherited SQL string fields.
 * ErzeugeDatenObjektAus turns a record into a Shop from the shop columns.
 * _AktualisiereDatenobjektAus then adds display values from the fili, shar, reva and edem columns
 * of the joined select. HoleShopdaten runs a fixed shop-only select through the base filter
 * method. HoleNeuesKennzeichen asks the database for the next free shop_shop number of the
 * Mandant.
 */
namespace ElvoNex.Datenzugriff
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;

    using GlobaleDefinitionen;

    /// <summary>
    /// Tabelle: shop
    /// </summary>
    public class ShopMapper : DatenMapper<Shop>, IShopMapper
    {
        #region Felder

        /// <summary>
        /// Zusätzliche SQL-Statements
        /// </summary>
        private const string _SqlSelectShop =
            @"SELECT shop.*
                                FROM dbo.shop WITH (NOLOCK)
                                WHERE shop_mandant  = @Mandant";

        /// <summary>
        /// Holds the query for the lowest shop_shop of the Mandant whose next number is not taken.
        /// HoleNeuesKennzeichen adds 1 to its result.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;
       
        #endregion

        #region Setup

        /// <summary>
        /// Definiert zusätzliche Sql-Statements
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list returns only shop_mandant, one value per shop of the Mandant.
            _SqlSelectKurzliste =
                "SELECT shop_mandant FROM dbo.shop WHERE shop_mandant = @Mandant";

            // The LEFT OUTER JOINs keep a shop that has no matching fili, shar, reva or edem row;
            // the joined columns are then NULL. shar is matched by its code alone, the other three
            // also by Mandant. _SqlSelectAlle is assigned again in
            // _DefiniereGenerierteSqlStatements, so the text in use is whichever of the two
            // methods ran last.
            _SqlSelectAlle =
                @"SELECT shop.*, fili_fili, fili_kurz, shar_Bez, shar_Format, reva_bez, edem_bez
                                FROM dbo.shop 
                                LEFT OUTER JOIN dbo.fili ON fili_mandant = shop_mandant AND shop_key_fili = fili_key_fili
                                LEFT OUTER JOIN dbo.shar ON shar_shar = shop_shar
                                LEFT OUTER JOIN dbo.reva ON reva_mandant = shop_mandant AND reva_reva = shop_reva
                                LEFT OUTER JOIN dbo.edem ON edem_mandant = shop_mandant AND edem_edem = shop_edem
                                
                                WHERE shop_mandant  = @Mandant";

            // Inside the subquery, shop is the outer dbo.shop row and A the inner one, so it tests
            // whether shop_shop + 1 exists for the same Mandant. Example: numbers 1, 2, 3 and 5
            // qualify 3 (4 is free) and 5 (6 is free), and MIN gives 3. With no shops, ISNULL
            // yields 0. A gap below the lowest number, such as 1 when only 2 and 3 exist, is not
            // found; the result is 3.
            _SqlSelectMaxKennzeichen = @"SELECT ISNULL(MIN(shop_shop), 0)
                                           FROM dbo.shop
                                          WHERE shop_mandant = @Mandant
                                            AND NOT EXISTS(SELECT shop_mandant from dbo.shop A where A.shop_mandant = shop.shop_mandant AND A.shop_shop = shop.shop_shop + 1)";
        }

        #endregion

        #region Abfragen

        /// <summary>
        /// _SqlSelectShop reads shop columns only, with no lookup joins. Its NOLOCK hint reads
        /// without shared locks, so uncommitted rows can appear. The filter criteria are applied by
        /// the base method _HoleAlleFuerFilter.
        /// </summary>
        public ObservableCollection<Shop> HoleShopdaten(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            return _HoleAlleFuerFilter(serverParameter, filterkriterien, _SqlSelectShop);
        }

        public short HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            // The gap search needs only the caller's Mandant.
            IDataParameter[] parameterListe =
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)
            };

            // The result is the number just before the first gap, or 0 when the Mandant has no
            // shops.
            short kennzeichen = (short)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameterListe, CommandType.Text);

            // The increment turns that into the free number: 3 becomes 4 in the example at the
            // query, and 0 becomes 1 for a Mandant without shops. If the number found were 32767,
            // the increment would wrap to -32768 in an unchecked context.
            kennzeichen++;

            return kennzeichen;
        }
        #endregion

        #region Daten

        /// <summary>
        /// Aktualisiert die vorhandenen Daten gegebenenfalls um Werte von Fremdtabellen
        /// </summary>
        /// <param name="datensatz">Datensatz als Quelle</param>
        /// <param name="element">Zu aktualisierendes Objekt</param>
        /// <returns>Aktualisierten Element</returns>
        protected override Shop _AktualisiereDatenobjektAus(IDataRecord datensatz, Shop element)
        {
            // Hands over to _AktualisiereEinstellung, which fills the properties that come from
            // lookup tables rather than from shop columns.
            return _AktualisiereEinstellung(datensatz, element);
        }

        /// <summary>
        /// Aktualisiert die Daten zu einem Einstellungselement  
        /// </summary>
        /// <param name="datensatz">Quell Datensatz</param>
        /// <param name="element">Einstellungselement, welches zu aktualisieren ist</param>
        /// <returns>Aktualisiertes Einstellungselement</returns>
        private Shop _AktualisiereEinstellung(IDataRecord datensatz, Shop element)
        {
            // These columns exist only in the joined _SqlSelectAlle text. Because of the outer
            // joins they can be NULL, hence the nullable and string types. fili_fili goes into
            // shop_fili, and the rest go into display properties.
            element.shop_fili = _ErmittleWert<decimal?>(datensatz, "fili_fili");
            element.FilialeKurz = _ErmittleWert<string>(datensatz, "fili_kurz");
            element.Shopart = _ErmittleWert<string>(datensatz, "shar_Bez");
            element.SharFormat = _ErmittleWert<string>(datensatz, "shar_Format");
            element.Versandart = _ErmittleWert<string>(datensatz, "reva_bez");
            element.EdemUebertragung = _ErmittleWert<string>(datensatz, "edem_bez");

            return element;
        }

        #endregion

        #region Sql-Statements

        /// <summary>
        /// Definiert statischen Sql-Statements (generierte)
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Assigns the same field as _DefiniereZusaetzlicheSqlStatements, here without the
            // lookup joins.
            _SqlSelectAlle =
                "SELECT * FROM dbo.shop WHERE shop_mandant = @Mandant";

            // A shop row is identified by shop key and Mandant. shop_shop, the number from
            // HoleNeuesKennzeichen, is an ordinary column that _SqlUpdate can change.
            _SqlSelectEinen =
                "SELECT * FROM dbo.shop " +
                "WHERE shop_Key_shop = @ShopKeyShop   " +
                "AND shop_mandant = @ShopMandant";

            _SqlDelete =
                "DELETE FROM dbo.shop " +
                "WHERE shop_Key_shop = @ShopKeyShop   " +
                "AND shop_mandant = @ShopMandant";

            // Sets every non-key column, including shop_shop, from the parameters of
            // _ErstelleParameterListeFuerSpeicherung. Shop key and Mandant appear only in the
            // WHERE clause.
            _SqlUpdate =
                " UPDATE dbo.shop " +
                "   SET shop_shop = @ShopShop, " +
                "       shop_bez = @ShopBez, " +
                "       shop_shar = @ShopShar, " +
                "       shop_key_fili = @ShopKeyFili, " +
                "       shop_reva = @ShopReva, " +
                "       shop_Lieferzeit = @ShopLieferzeit, " +
                "       shop_edem = @ShopEdem, " +
                "       shop_Periode_Option = @ShopPeriodeOption, " +
                "       shop_Periode_Art = @ShopPeriodeArt, " +
                "       shop_Periode = @ShopPeriode, " +
                "       shop_WinWa_Bild = @ShopWinWaBild, " +
                "       shop_Bild_Count = @ShopBildCount, " +
                "       shop_FV = @ShopFV, " +
                "       shop_oa_webtoagru = @ShopOaWebtoagru, " +
                "       shop_oa_agrutoweb = @ShopOaAgrutoweb, " +
                "       shop_editor = @ShopEditor, " +
                "       shop_Editdat = @ShopEditdat, " +
                "       shop_vkosten = @ShopVkosten, " +
                "       shop_vkostenfrei_ab = @ShopVkostenfreiAb, " +
                "       shop_letzter_export = @ShopLetzterExport, " +
                "       shop_letzter_vollst_export = @ShopLetzterVollstExport, " +
                "       shop_bestand_minus = @ShopBestandMinus, " +
                "       shop_export_firma = @ShopExportFirma, " +
                "       shop_filialpreise = @ShopFilialpreise, " +
                "       shop_alle_eans = @ShopAlleEans, " +
                "       shop_gesamtbestand_minus = @ShopGesamtbestandMinus, " +
                "       shop_gesamtbestand_markplatz_minus = @ShopGesamtbestandMarkplatzMinus, " +
                "       shop_Kundensuche = @ShopKundensuche, " +
                "       shop_umsatzverbuchung = @ShopUmsatzverbuchung " +
                "WHERE shop_Key_shop = @ShopKeyShop   " +
                "AND shop_mandant = @ShopMandant";

            // The shop key is inserted explicitly, so it comes from the element. Each column in
            // the first list must keep its position against the VALUES list.
            _SqlInsert =
                "INSERT dbo.shop " +
                "(shop_Key_shop, shop_mandant, shop_shop, shop_bez,  " +
                "  shop_shar, shop_key_fili, shop_reva, shop_Lieferzeit,  " +
                "  shop_edem, shop_Periode_Option, shop_Periode_Art, shop_Periode,  " +
                "  shop_WinWa_Bild, shop_Bild_Count, shop_FV, shop_oa_webtoagru,  " +
                "  shop_oa_agrutoweb, shop_editor, shop_Editdat, shop_vkosten,  " +
                "  shop_vkostenfrei_ab, shop_letzter_export, shop_letzter_vollst_export, shop_bestand_minus,  " +
                "  shop_export_firma, shop_filialpreise, shop_alle_eans, shop_gesamtbestand_minus,  " +
                "  shop_gesamtbestand_markplatz_minus, shop_Kundensuche, shop_umsatzverbuchung) " +
                "VALUES " +
                "(@ShopKeyShop, @ShopMandant, @ShopShop, @ShopBez,  " +
                "  @ShopShar, @ShopKeyFili, @ShopReva, @ShopLieferzeit,  " +
                "  @ShopEdem, @ShopPeriodeOption, @ShopPeriodeArt, @ShopPeriode,  " +
                "  @ShopWinWaBild, @ShopBildCount, @ShopFV, @ShopOaWebtoagru,  " +
                "  @ShopOaAgrutoweb, @ShopEditor, @ShopEditdat, @ShopVkosten,  " +
                "  @ShopVkostenfreiAb, @ShopLetzterExport, @ShopLetzterVollstExport, @ShopBestandMinus,  " +
                "  @ShopExportFirma, @ShopFilialpreise, @ShopAlleEans, @ShopGesamtbestandMinus,  " +
                "  @ShopGesamtbestandMarkplatzMinus, @ShopKundensuche, @ShopUmsatzverbuchung)";

            // Removes every shop of the Mandant.
            _SqlDeleteFuerFilter =
                "DELETE FROM dbo.shop WHERE shop_mandant = @Mandant";
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Prüft die Schlüsselfelder eines zu speichernden Shop-Objektes
        /// </summary>
        /// <param name="element">Zu prüfendes Shop-Objekt</param>
        /// <exception cref="ArgumentException">Wirft bei ungültigen Schlüsselfeldinhalten eine Exception</exception>
        protected override void _PruefeSchluesselFelder(Shop element)
        {
            // Only the two key fields are checked; a value not above zero throws an
            // ArgumentException without a message. shop_shop and the other columns are not checked
            // here.
            if (element.shop_key_shop <= 0
                || element.shop_mandant <= 0) { throw new ArgumentException(); }
        }

        /// <summary>
        /// Erstellt aus einem GlobDB-Datensatz ein typisiertes Shop-Datenobjekt
        /// </summary>
        /// <param name="datensatz">Der GlobDB-Datensatz</param>
        /// <returns>Das typisierte Datenobjekt</returns>
        public override Shop ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var result = new Shop();

            // Columns read as nullable types (Int16?, int?, byte?, bool?, decimal?, DateTime?)
            // keep NULL as null. Key, Mandant, shop_shop, editor, edit date, filialpreise,
            // alle_eans, Kundensuche and Umsatzverbuchung are read as plain types.
            result.shop_key_shop = _ErmittleWert<Int16>(datensatz, "shop_Key_shop");
            result.shop_mandant = _ErmittleWert<byte>(datensatz, "shop_mandant");
            result.shop_shop = _ErmittleWert<Int16>(datensatz, "shop_shop");
            result.shop_bez = _ErmittleWert<string>(datensatz, "shop_bez");
            result.shop_shar = _ErmittleWert<Int16?>(datensatz, "shop_shar");
            result.shop_key_fili = _ErmittleWert<int?>(datensatz, "shop_key_fili");
            result.shop_reva = _ErmittleWert<string>(datensatz, "shop_reva");
            result.shop_lieferzeit = _ErmittleWert<string>(datensatz, "shop_Lieferzeit");
            result.shop_edem = _ErmittleWert<decimal?>(datensatz, "shop_edem");
            result.shop_periode_option = _ErmittleWert<byte?>(datensatz, "shop_Periode_Option");
            result.shop_periode_art = _ErmittleWert<byte?>(datensatz, "shop_Periode_Art");
            result.shop_periode = _ErmittleWert<Int16?>(datensatz, "shop_Periode");
            result.shop_winwa_bild = _ErmittleWert<byte?>(datensatz, "shop_WinWa_Bild");
            result.shop_bild_count = _ErmittleWert<byte?>(datensatz, "shop_Bild_Count");
            result.shop_fv = _ErmittleWert<bool?>(datensatz, "shop_FV");
            result.shop_oa_webtoagru = _ErmittleWert<bool?>(datensatz, "shop_oa_webtoagru");
            result.shop_oa_agrutoweb = _ErmittleWert<bool?>(datensatz, "shop_oa_agrutoweb");
            result.shop_editor = _ErmittleWert<Int16>(datensatz, "shop_editor");
            result.shop_editdat = _ErmittleWert<DateTime>(datensatz, "shop_Editdat");
            result.shop_vkosten = _ErmittleWert<decimal?>(datensatz, "shop_vkosten");
            result.shop_vkostenfrei_ab = _ErmittleWert<decimal?>(datensatz, "shop_vkostenfrei_ab");
            result.shop_letzter_export = _ErmittleWert<DateTime?>(datensatz, "shop_letzter_export");
            result.shop_letzter_vollst_export = _ErmittleWert<DateTime?>(datensatz, "shop_letzter_vollst_export");
            result.shop_bestand_minus = _ErmittleWert<byte?>(datensatz, "shop_bestand_minus");
            result.shop_export_firma = _ErmittleWert<string>(datensatz, "shop_export_firma");
            result.shop_filialpreise = _ErmittleWert<bool>(datensatz, "shop_filialpreise");
            result.shop_alle_eans = _ErmittleWert<bool>(datensatz, "shop_alle_eans");
            result.shop_gesamtbestand_minus = _ErmittleWert<byte?>(datensatz, "shop_gesamtbestand_minus");
            result.shop_gesamtbestand_markplatz_minus = _ErmittleWert<byte?>(datensatz, "shop_gesamtbestand_markplatz_minus");
            result.shop_kundensuche = _ErmittleWert<Int16>(datensatz, "shop_Kundensuche");
            result.shop_umsatzverbuchung = _ErmittleWert<Int16>(datensatz, "shop_umsatzverbuchung");

            // An object built from a record gets the Gespeichert status because it matches a
            // stored row.
            result.Status = ElementStatus.Gespeichert;

            return result;
        }

        /// <summary>
        /// Erstellt eine Liste von Parameter, die zum Speichern eines Shop-Objektes benötigt werden
        /// </summary>
        /// <param name="element">Das zu speichernde Objekt</param>
        /// <returns>Die Liste von Parametern</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Shop element)
        {
            // Builds one parameter per column of _SqlInsert, and _SqlUpdate uses the same set. A
            // new column needs an entry here, in both statements and in ErzeugeDatenObjektAus.
            IDataParameter[] Parameter =
            {
                Abfragen.ErzeugeParameter("@ShopKeyShop", element.shop_key_shop),
                Abfragen.ErzeugeParameter("@ShopMandant", element.shop_mandant),
                Abfragen.ErzeugeParameter("@ShopShop", element.shop_shop),
                Abfragen.ErzeugeParameter("@ShopBez", element.shop_bez),
                Abfragen.ErzeugeParameter("@ShopShar", element.shop_shar),
                Abfragen.ErzeugeParameter("@ShopKeyFili", element.shop_key_fili),
                Abfragen.ErzeugeParameter("@ShopReva", element.shop_reva),
                Abfragen.ErzeugeParameter("@ShopLieferzeit", element.shop_lieferzeit),
                Abfragen.ErzeugeParameter("@ShopEdem", element.shop_edem),
                Abfragen.ErzeugeParameter("@ShopPeriodeOption", element.shop_periode_option),
                Abfragen.ErzeugeParameter("@ShopPeriodeArt", element.shop_periode_art),
                Abfragen.ErzeugeParameter("@ShopPeriode", element.shop_periode),
                Abfragen.ErzeugeParameter("@ShopWinWaBild", element.shop_winwa_bild),
                Abfragen.ErzeugeParameter("@ShopBildCount", element.shop_bild_count),
                Abfragen.ErzeugeParameter("@ShopFV", element.shop_fv),
                Abfragen.ErzeugeParameter("@ShopOaWebtoagru", element.shop_oa_webtoagru),
                Abfragen.ErzeugeParameter("@ShopOaAgrutoweb", element.shop_oa_agrutoweb),
                Abfragen.ErzeugeParameter("@ShopEditor", element.shop_editor),
                Abfragen.ErzeugeParameter("@ShopEditdat", element.shop_editdat),
                Abfragen.ErzeugeParameter("@ShopVkosten", element.shop_vkosten),
                Abfragen.ErzeugeParameter("@ShopVkostenfreiAb", element.shop_vkostenfrei_ab),
                Abfragen.ErzeugeParameter("@ShopLetzterExport", element.shop_letzter_export),
                Abfragen.ErzeugeParameter("@ShopLetzterVollstExport", element.shop_letzter_vollst_export),
                Abfragen.ErzeugeParameter("@ShopBestandMinus", element.shop_bestand_minus),
                Abfragen.ErzeugeParameter("@ShopExportFirma", element.shop_export_firma),
                Abfragen.ErzeugeParameter("@ShopFilialpreise", element.shop_filialpreise),
                Abfragen.ErzeugeParameter("@ShopAlleEans", element.shop_alle_eans),
                Abfragen.ErzeugeParameter("@ShopGesamtbestandMinus", element.shop_gesamtbestand_minus),
                Abfragen.ErzeugeParameter("@ShopGesamtbestandMarkplatzMinus", element.shop_gesamtbestand_markplatz_minus),
                Abfragen.ErzeugeParameter("@ShopKundensuche", element.shop_kundensuche),
                Abfragen.ErzeugeParameter("@ShopUmsatzverbuchung", element.shop_umsatzverbuchung)
            };
            return Parameter;
        }

        /// <summary>
        /// Erstellt eine Liste von Parameter, die zum Löschen eines Shop-Objektes benötigt werden
        /// </summary>
        /// <param name="element">Das zu löschende Objekt</param>
        /// <returns>Die Liste der Parameter</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Shop element)
        {
            // Only the two key columns used in the WHERE clause of _SqlDelete.
            IDataParameter[] parameterListe = 
            {
                Abfragen.ErzeugeParameter("@ShopKeyShop", element.shop_key_shop),
                Abfragen.ErzeugeParameter("@ShopMandant", element.shop_mandant)
            };
            return parameterListe;
        }

        /// <summary>
        /// Prüft ein Shop-Objekt und setzt ggf. die AktuelleFehlermeldung
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Shop element)
        {
            // This assignment replaces any earlier messages with the findings of a new
            // ShopPruefung for this element.
            AktuelleFehlermeldungen = new ShopPruefung().Pruefe(element);
        }

        #endregion
    }
}

/*
 * Maps rows of the dbo.attr table to Attr objects and back, for one client number (attr_mandant)
 * at a time. The base class DatenMapper<Attr> calls the overrides here to get the SQL text, the
 * typed reading of a record, the parameter arrays and the key and content checks. Reading goes
 * record by record through ErzeugeDatenObjektAus. Writing uses one parameter array for both INSERT
 * and UPDATE and a smaller key-only array for DELETE. Every column therefore appears in four
 * places that must stay in step: the reader, the UPDATE SET list, the INSERT column and VALUES
 * lists, and the save parameter array.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Every row is identified by the three columns attr_mandant, attr_key_agru and attr_key_aaus
    /// together. For example, mandant 1, agru 1200 and aaus 3 name exactly one row. These three are
    /// the only columns in the WHERE clauses of the single-row select, the update and the delete.
    /// </summary>
    public class AttrMapper : DatenMapper<Attr>, IAttrMapper
    {
        /// <summary>
        /// Guards the key before the element is used. It looks only at the client number and the
        /// aaus key and throws when either is zero or less. For example, mandant 0 with aaus 3
        /// throws, while mandant 1 with aaus 3 passes whatever attr_key_agru holds, because that
        /// key is not tested here.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Attr element)
        {
            if (element.attr_mandant <= 0 || element.attr_key_aaus <= 0)
            {
                // The exception carries no message or parameter name, so a caller that reports it
                // can't tell which of the two key fields failed.
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Builds one Attr from the current record by looking up every column by name with a fixed
        /// target type. Nothing is cached between calls, so each call yields a new object for the
        /// row the reader is on. A column renamed in the table but not here makes the lookup for
        /// that name fail for every row, not just for rows where it holds data.
        /// </summary>
        override public Attr ErzeugeDatenObjektAus(
            IDataRecord datensatz)
        {
            // The object is created empty and filled field by field. Any property of Attr not
            // assigned below keeps the default that Attr gives it.
            Attr element = new Attr();

            // The client number is read as a byte. The other two key parts are read as int (agru)
            // and byte (aaus), so the three key columns have different widths and must keep those
            // types here and in the parameters.
            element.attr_mandant = 
                _ErmittleWert<byte>(datensatz, "attr_mandant");

            element.attr_key_agru = 
                _ErmittleWert<int>(datensatz, "attr_key_agru");

            element.attr_key_aaus = 
                _ErmittleWert<byte>(datensatz, "attr_key_aaus");

            // Text columns are read as string. The save parameters pass these same properties back
            // unchanged, so a value read here is written back as it was unless it is changed in
            // between.
            element.attr_matr_id = 
                _ErmittleWert<string>(datensatz, "attr_matr_id");

            element.attr_matr_bez = 
                _ErmittleWert<string>(datensatz, "attr_matr_bez");

            element.attr_farb_id = 
                _ErmittleWert<string>(datensatz, "attr_farb_id");

            element.attr_farb_bez = 
                _ErmittleWert<string>(datensatz, "attr_farb_bez");

            element.attr_farb_eas = 
                _ErmittleWert<string>(datensatz, "attr_farb_eas");

            element.attr_herst_artnr = 
                _ErmittleWert<string>(datensatz, "attr_herst_artnr");

            element.attr_lief_artnr = 
                _ErmittleWert<string>(datensatz, "attr_lief_artnr");

            element.attr_katalog_bez = 
                _ErmittleWert<string>(datensatz, "attr_katalog_bez");

            // Flag columns are read as non-nullable bool. Unlike the int?, short? and decimal?
            // columns further down, these have no separate state for a missing value in the
            // object.
            element.attr_nos_faehig = 
                _ErmittleWert<bool>(datensatz, "attr_nos_faehig");

            element.attr_vland = 
                _ErmittleWert<string>(datensatz, "attr_vland");

            element.attr_wwsident = 
                _ErmittleWert<string>(datensatz, "attr_wwsident");

            element.attr_prospekt = 
                _ErmittleWert<string>(datensatz, "attr_prospekt");

            element.attr_eveinheit = 
                _ErmittleWert<string>(datensatz, "attr_eveinheit");

            element.attr_oeas = 
                _ErmittleWert<string>(datensatz, "attr_oeas");

            // The editor is read as short and the edit date as non-nullable DateTime. Both are
            // written back by the save parameters, so whatever sets them before saving decides
            // what the row stores.
            element.attr_editor = 
                _ErmittleWert<short>(datensatz, "attr_editor");

            element.attr_editdat = 
                _ErmittleWert<DateTime>(datensatz, "attr_editdat");

            element.attr_ofedas = 
                _ErmittleWert<string>(datensatz, "attr_ofedas");

            element.attr_weite_id = 
                _ErmittleWert<string>(datensatz, "attr_weite_id");

            element.attr_weite_bez = 
                _ErmittleWert<string>(datensatz, "attr_weite_bez");

            element.attr_export_schuhe24 = 
                _ErmittleWert<bool>(datensatz, "attr_export_schuhe24");

            element.attr_noei_eigenschaft = 
                _ErmittleWert<string>(datensatz, "attr_noei_eigenschaft");

            // The column name is spelled attr_TLS with capitals here and in both write statements,
            // while the property is attr_tls. The record lookup and the SQL text must keep the
            // spelling the table uses.
            element.attr_tls = 
                _ErmittleWert<bool>(datensatz, "attr_TLS");

            element.attr_oss = 
                _ErmittleWert<bool>(datensatz, "attr_oss");

            // The picture id is the one decimal? column. Its null state comes through to the
            // object, unlike the plain value-type columns.
            element.attr_bild_id = 
                _ErmittleWert<decimal?>(datensatz, "attr_bild_id");

            // From here on, many attr_key_* columns are read as int? so a row can leave each of
            // these references empty. The save array passes the nullable property straight back to
            // its parameter.
            element.attr_geschlecht = 
                _ErmittleWert<int?>(datensatz, "attr_geschlecht");

            element.attr_zugabe = 
                _ErmittleWert<bool>(datensatz, "attr_zugabe");

            element.attr_zugabefaehig = 
                _ErmittleWert<bool>(datensatz, "attr_zugabefaehig");

            // This block of nullable int keys (anla through wass) is matched in the same order in
            // the UPDATE SET list, the INSERT lists and the parameter array. Keeping that order
            // makes a missing or doubled column easy to spot when comparing the four places.
            element.attr_key_anla = 
                _ErmittleWert<int?>(datensatz, "attr_key_anla");

            element.attr_key_brei = 
                _ErmittleWert<int?>(datensatz, "attr_key_brei");

            element.attr_key_einl = 
                _ErmittleWert<int?>(datensatz, "attr_key_einl");

            element.attr_key_hoch = 
                _ErmittleWert<int?>(datensatz, "attr_key_hoch");

            element.attr_key_ofar = 
                _ErmittleWert<int?>(datensatz, "attr_key_ofar");

            element.attr_key_okat = 
                _ErmittleWert<int?>(datensatz, "attr_key_okat");

            element.attr_key_omat = 
                _ErmittleWert<int?>(datensatz, "attr_key_omat");

            element.attr_key_tief = 
                _ErmittleWert<int?>(datensatz, "attr_key_tief");

            element.attr_key_wass = 
                _ErmittleWert<int?>(datensatz, "attr_key_wass");

            element.attr_prime = 
                _ErmittleWert<bool>(datensatz, "attr_prime");

            element.attr_ebay_plus = 
                _ErmittleWert<bool>(datensatz, "attr_ebay_plus");

            element.attr_schuhe_de = 
                _ErmittleWert<bool>(datensatz, "attr_schuhe_de");

            element.attr_zalando = 
                _ErmittleWert<bool>(datensatz, "attr_zalando");

            element.attr_ebay = 
                _ErmittleWert<bool>(datensatz, "attr_ebay");

            element.attr_amazon = 
                _ErmittleWert<bool>(datensatz, "attr_amazon");

            element.attr_spartoo = 
                _ErmittleWert<bool>(datensatz, "attr_spartoo");

            // The column attr_1_but starts with a digit after the prefix. Its parameter name is
            // @Attr1But, without the underscore between the digit and the rest.
            element.attr_1_but = 
                _ErmittleWert<bool>(datensatz, "attr_1_but");

            element.attr_real = 
                _ErmittleWert<bool>(datensatz, "attr_real");

            element.attr_otto = 
                _ErmittleWert<bool>(datensatz, "attr_otto");

            element.attr_mirapodo = 
                _ErmittleWert<bool>(datensatz, "attr_mirapodo");

            element.attr_hood = 
                _ErmittleWert<bool>(datensatz, "attr_hood");

            element.attr_klingel = 
                _ErmittleWert<bool>(datensatz, "attr_klingel");

            element.attr_onlinefiliale = 
                _ErmittleWert<bool>(datensatz, "attr_onlinefiliale");

            element.attr_ku13 = 
                _ErmittleWert<bool>(datensatz, "attr_ku13");

            element.attr_pos = 
                _ErmittleWert<bool>(datensatz, "attr_pos");

            // attr_vers_vers is a text column placed among the bool flags. Its type here must
            // match the string property and the parameter, not the neighbouring columns.
            element.attr_vers_vers = 
                _ErmittleWert<string>(datensatz, "attr_vers_vers");

            element.attr_tamaris = 
                _ErmittleWert<bool>(datensatz, "attr_tamaris");

            element.attr_check24 = 
                _ErmittleWert<bool>(datensatz, "attr_check24");

            element.attr_yatego = 
                _ErmittleWert<bool>(datensatz, "attr_yatego");

            element.attr_export_shopfair24 = 
                _ErmittleWert<bool>(datensatz, "attr_export_shopfair24");

            element.attr_wasserdicht = 
                _ErmittleWert<bool>(datensatz, "attr_wasserdicht");

            element.attr_wechselfussbett = 
                _ErmittleWert<bool>(datensatz, "attr_wechselfussbett");

            element.attr_key_napl = 
                _ErmittleWert<int?>(datensatz, "attr_key_napl");

            element.attr_key_nama = 
                _ErmittleWert<int?>(datensatz, "attr_key_nama");

            element.attr_key_napr = 
                _ErmittleWert<int?>(datensatz, "attr_key_napr");

            element.attr_key_nave = 
                _ErmittleWert<int?>(datensatz, "attr_key_nave");

            element.attr_key_naen = 
                _ErmittleWert<int?>(datensatz, "attr_key_naen");

            element.attr_key_stkz = 
                _ErmittleWert<int?>(datensatz, "attr_key_stkz");

            element.attr_key_kond = 
                _ErmittleWert<int?>(datensatz, "attr_key_kond");

            element.attr_vedes_lieferantenanr = 
                _ErmittleWert<string>(datensatz, "attr_vedes_lieferantenanr");

            element.attr_festpreis = 
                _ErmittleWert<bool>(datensatz, "attr_festpreis");

            element.attr_kein_etikett = 
                _ErmittleWert<bool>(datensatz, "attr_kein_etikett");

            element.attr_sortiert = 
                _ErmittleWert<bool>(datensatz, "attr_sortiert");

            element.attr_aboutyou = 
                _ErmittleWert<bool>(datensatz, "attr_aboutyou");

            element.attr_legero = 
                _ErmittleWert<bool>(datensatz, "attr_legero");

            element.attr_gaxsys = 
                _ErmittleWert<bool>(datensatz, "attr_gaxsys");

            element.attr_goertz = 
                _ErmittleWert<bool>(datensatz, "attr_goertz");

            element.attr_look_of_the_week = 
                _ErmittleWert<bool>(datensatz, "attr_look_of_the_week");

            element.attr_werbeartikel = 
                _ErmittleWert<bool>(datensatz, "attr_werbeartikel");

            element.attr_grosshandel = 
                _ErmittleWert<bool>(datensatz, "attr_grosshandel");

            element.attr_vertriebsstatus = 
                _ErmittleWert<string>(datensatz, "attr_vertriebsstatus");

            // Delivery time and demo stock are short? columns. These are the only nullable short
            // fields, so a change to their column type has to be made both here and in the Attr
            // properties.
            element.attr_lieferzeit = 
                _ErmittleWert<short?>(datensatz, "attr_lieferzeit");

            element.attr_bestand_demo = 
                _ErmittleWert<short?>(datensatz, "attr_bestand_demo");

            element.attr_key_serv = 
                _ErmittleWert<int?>(datensatz, "attr_key_serv");

            element.attr_werbemittel = 
                _ErmittleWert<string>(datensatz, "attr_werbemittel");

            element.attr_masse = 
                _ErmittleWert<string>(datensatz, "attr_masse");

            element.attr_vedes = 
                _ErmittleWert<bool>(datensatz, "attr_vedes");

            element.attr_dsl = 
                _ErmittleWert<bool>(datensatz, "attr_dsl");

            element.attr_key_vart = 
                _ErmittleWert<int?>(datensatz, "attr_key_vart");

            element.attr_ek_abwicklung = 
                _ErmittleWert<string>(datensatz, "attr_ek_abwicklung");

            element.attr_ohne_bestand = 
                _ErmittleWert<bool>(datensatz, "attr_ohne_bestand");

            element.attr_kassen_service = 
                _ErmittleWert<bool>(datensatz, "attr_kassen_service");

            // The status is set only after every field is filled. A freshly read object is marked
            // Unveraendert because it holds exactly what the stored row holds, not a pending
            // change.
            element.Status = ElementStatus.Unveraendert;

            // The object goes back to the caller fully built. Nothing from the record is kept in
            // the mapper.
            return element;
        }

        /// <summary>
        /// Adds a statement beyond the generated set: a short list that returns only the client
        /// column for all rows of one client.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // This uses @Mandant, not @AttrMandant. Neither parameter array built in this class
            // contains @Mandant, so whatever runs this statement has to supply that parameter
            // itself.
            _SqlSelectKurzliste = 
                "SELECT attr_mandant FROM dbo.attr WHERE attr_mandant = @Mandant";

            return;
        }

        /// <summary>
        /// Fills the base class's statement fields for select-all, select-one, delete, update,
        /// insert and delete-by-filter. The save and delete parameter arrays below supply the
        /// @-names that these statements use.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Select-all is limited to one client through @Mandant, so all rows of other clients
            // are never returned by it. SELECT * makes the column set follow the table, and
            // ErzeugeDatenObjektAus then picks out the columns it knows by name.
            _SqlSelectAlle = 
                "SELECT * FROM dbo.attr WHERE attr_mandant = @Mandant";
                                
            // Select-one uses the same three parameter names as the deletion array, so the
            // key-only parameter list fits this statement too. With the full key given, it matches
            // at most one row as long as the three columns are unique together in the table.
            _SqlSelectEinen = 
                "SELECT * FROM dbo.attr WHERE attr_mandant = @AttrMandant" +
                "   AND attr_key_agru = @AttrKeyAgru" +
                "   AND attr_key_aaus = @AttrKeyAaus";
                
            // The delete removes only the row that matches all three key parts. If no row matches,
            // the statement affects nothing, and any handling of that count is left to the base
            // class.
            _SqlDelete = 
                "DELETE FROM dbo.attr WHERE attr_mandant = @AttrMandant" +
                "   AND attr_key_agru = @AttrKeyAgru" +
                "   AND attr_key_aaus = @AttrKeyAaus";
            
            // The update sets every non-key column from the element and uses the three key columns
            // only in the WHERE clause. Because of that, a changed client or key value in the
            // object is never written here; it only selects which row is targeted. For example, an
            // object read with agru 1200 but changed to 1300 updates the row with agru 1300, if
            // there is one.
            _SqlUpdate = 
                " UPDATE dbo.attr" +
                "    SET attr_matr_id = @AttrMatrId," + 
                "        attr_matr_bez = @AttrMatrBez," + 
                "        attr_farb_id = @AttrFarbId," + 
                "        attr_farb_bez = @AttrFarbBez," + 
                "        attr_farb_eas = @AttrFarbEas," + 
                "        attr_herst_artnr = @AttrHerstArtnr," + 
                "        attr_lief_artnr = @AttrLiefArtnr," + 
                "        attr_katalog_bez = @AttrKatalogBez," + 
                "        attr_nos_faehig = @AttrNosFaehig," + 
                "        attr_vland = @AttrVland," + 
                "        attr_wwsident = @AttrWwsident," + 
                "        attr_prospekt = @AttrProspekt," + 
                "        attr_eveinheit = @AttrEveinheit," + 
                "        attr_oeas = @AttrOeas," + 
                "        attr_editor = @AttrEditor," + 
                "        attr_editdat = @AttrEditdat," + 
                "        attr_ofedas = @AttrOfedas," + 
                "        attr_weite_id = @AttrWeiteId," + 
                "        attr_weite_bez = @AttrWeiteBez," + 
                "        attr_export_schuhe24 = @AttrExportSchuhe24," + 
                "        attr_noei_eigenschaft = @AttrNoeiEigenschaft," + 
                "        attr_TLS = @AttrTLS," + 
                "        attr_oss = @AttrOss," + 
                "        attr_bild_id = @AttrBildId," + 
                "        attr_geschlecht = @AttrGeschlecht," + 
                "        attr_zugabe = @AttrZugabe," + 
                "        attr_zugabefaehig = @AttrZugabefaehig," + 
                "        attr_key_anla = @AttrKeyAnla," + 
                "        attr_key_brei = @AttrKeyBrei," + 
                "        attr_key_einl = @AttrKeyEinl," + 
                "        attr_key_hoch = @AttrKeyHoch," + 
                "        attr_key_ofar = @AttrKeyOfar," + 
                "        attr_key_okat = @AttrKeyOkat," + 
                "        attr_key_omat = @AttrKeyOmat," + 
                "        attr_key_tief = @AttrKeyTief," + 
                "        attr_key_wass = @AttrKeyWass," + 
                "        attr_prime = @AttrPrime," +
                "        attr_ebay_plus = @AttrEbayPlus," +
                "        attr_schuhe_de = @AttrSchuheDe," +
                "        attr_zalando = @AttrZalando," +
                "        attr_ebay = @AttrEbay," +
                "        attr_amazon = @AttrAmazon," +
                "        attr_spartoo = @AttrSpartoo," +
                "        attr_1_but = @Attr1But," +
                "        attr_real = @AttrReal," +
                "        attr_otto = @AttrOtto," +
                "        attr_mirapodo = @AttrMirapodo," +
                "        attr_hood = @AttrHood," +
                "        attr_klingel = @AttrKlingel," +
                "        attr_onlinefiliale = @AttrOnlinefiliale," +
                "        attr_ku13 = @AttrKu13," +
                "        attr_pos = @AttrPos," +
                "        attr_vers_vers = @AttrVersVers," +
                "        attr_tamaris = @AttrTamaris," +
                "        attr_check24 = @AttrCheck24," +
                "        attr_yatego = @AttrYatego," +
                "        attr_export_shopfair24 = @AttrExportShopfair24," +
                "        attr_wasserdicht = @AttrWasserdicht," +
                "        attr_wechselfussbett = @AttrWechselfussbett," +
                "        attr_key_napl = @AttrKeyNapl," +
                "        attr_key_nama = @AttrKeyNama," +
                "        attr_key_napr = @AttrKeyNapr," +
                "        attr_key_nave = @AttrKeyNave," +
                "        attr_key_naen = @AttrKeyNaen," +
                "        attr_key_stkz = @AttrKeyStkz," +
                "        attr_key_kond = @AttrKeyKond," +
                "        attr_vedes_lieferantenanr = @AttrVedesLieferantenanr," +
                "        attr_festpreis = @AttrFestpreis," +
                "        attr_kein_etikett = @AttrKeinEtikett," +
                "        attr_sortiert = @AttrSortiert," +
                "        attr_aboutyou = @AttrAboutyou," +
                "        attr_legero = @AttrLegero," +
                "        attr_gaxsys = @AttrGaxsys," +
                "        attr_goertz = @AttrGoertz," +
                "        attr_look_of_the_week = @AttrLookOfTheWeek," +
                "        attr_werbeartikel = @AttrWerbeartikel," +
                "        attr_grosshandel = @AttrGrosshandel," +
                "        attr_vertriebsstatus = @AttrVertriebsstatus," +
                "        attr_lieferzeit = @AttrLieferzeit," +
                "        attr_bestand_demo = @AttrBestandDemo," +
                "        attr_key_serv = @AttrKeyServ," +
                "        attr_werbemittel = @AttrWerbemittel," +
                "        attr_masse = @AttrMasse," +
                "        attr_vedes = @AttrVedes," +
                "        attr_dsl = @AttrDsl," +
                "        attr_key_vart = @AttrKeyVart," +
                "        attr_ek_abwicklung = @AttrEkAbwicklung," +
                "        attr_ohne_bestand = @AttrOhneBestand," +
                "        attr_kassen_service = @AttrKassenService" +
                " WHERE attr_mandant = @AttrMandant" +
                "   AND attr_key_agru = @AttrKeyAgru" +
                "   AND attr_key_aaus = @AttrKeyAaus";
                        
            // The INSERT column list and VALUES list are matched by position, so a column added to
            // the first must go into the second at the same place. The key columns are written
            // here, which makes this the only statement that sets them. Both lists end with
            // ohne_bestand and kassen_service, matching the end of the UPDATE SET list and the
            // parameter array.
            _SqlInsert = 
                "INSERT dbo.attr" +
                " (attr_mandant, attr_key_agru, attr_key_aaus, attr_matr_id,  " +
                "  attr_matr_bez, attr_farb_id, attr_farb_bez, attr_farb_eas,  " +
                "  attr_herst_artnr, attr_lief_artnr, attr_katalog_bez, attr_nos_faehig,  " +
                "  attr_vland, attr_wwsident, attr_prospekt, attr_eveinheit,  " +
                "  attr_oeas, attr_editor, attr_editdat, attr_ofedas,  " +
                "  attr_weite_id, attr_weite_bez, attr_export_schuhe24, attr_noei_eigenschaft,  " +
                "  attr_TLS, attr_oss, attr_bild_id, attr_geschlecht,  " +
                "  attr_zugabe, attr_zugabefaehig, attr_key_anla, attr_key_brei,  " +
                "  attr_key_einl, attr_key_hoch, attr_key_ofar, attr_key_okat,  " +
                "  attr_key_omat, attr_key_tief, attr_key_wass, attr_prime,  " +
                "  attr_ebay_plus, attr_schuhe_de, attr_zalando, attr_ebay,  " +
                "  attr_amazon, attr_spartoo, attr_1_but, attr_real,  " +
                "  attr_otto, attr_mirapodo, attr_hood, attr_klingel,  " +
                "  attr_onlinefiliale, attr_ku13, attr_pos, attr_vers_vers,  " +
                "  attr_tamaris, attr_check24, attr_yatego, attr_export_shopfair24,  " +
                "  attr_wasserdicht, attr_wechselfussbett, attr_key_napl, attr_key_nama,  " +
                "  attr_key_napr, attr_key_nave, attr_key_naen, attr_key_stkz,  " +
                "  attr_key_kond, attr_vedes_lieferantenanr, attr_festpreis, attr_kein_etikett,  " +
                "  attr_sortiert, attr_aboutyou, attr_legero, attr_gaxsys,  " +
                "  attr_goertz, attr_look_of_the_week, attr_werbeartikel, attr_grosshandel,  " +
                "  attr_vertriebsstatus, attr_lieferzeit, attr_bestand_demo, attr_key_serv,  " +
                "  attr_werbemittel, attr_masse, attr_vedes, attr_dsl,  " +
                "  attr_key_vart, attr_ek_abwicklung,  " +
                "  attr_ohne_bestand, attr_kassen_service) VALUES (@AttrMandant, @AttrKeyAgru, @AttrKeyAaus, @AttrMatrId,  " +
                "  @AttrMatrBez, @AttrFarbId, @AttrFarbBez, @AttrFarbEas,  " +
                "  @AttrHerstArtnr, @AttrLiefArtnr, @AttrKatalogBez, @AttrNosFaehig,  " +
                "  @AttrVland, @AttrWwsident, @AttrProspekt, @AttrEveinheit,  " +
                "  @AttrOeas, @AttrEditor, @AttrEditdat, @AttrOfedas,  " +
                "  @AttrWeiteId, @AttrWeiteBez, @AttrExportSchuhe24, @AttrNoeiEigenschaft,  " +
                "  @AttrTLS, @AttrOss, @AttrBildId, @AttrGeschlecht,  " +
                "  @AttrZugabe, @AttrZugabefaehig, @AttrKeyAnla, @AttrKeyBrei,  " +
                "  @AttrKeyEinl, @AttrKeyHoch, @AttrKeyOfar, @AttrKeyOkat,  " +
                "  @AttrKeyOmat, @AttrKeyTief, @AttrKeyWass, @AttrPrime,  " +
                "  @AttrEbayPlus, @AttrSchuheDe, @AttrZalando, @AttrEbay,  " +
                "  @AttrAmazon, @AttrSpartoo, @Attr1But, @AttrReal,  " +
                "  @AttrOtto, @AttrMirapodo, @AttrHood, @AttrKlingel,  " +
                "  @AttrOnlinefiliale, @AttrKu13, @AttrPos, @AttrVersVers,  " +
                "  @AttrTamaris, @AttrCheck24, @AttrYatego, @AttrExportShopfair24,  " +
                "  @AttrWasserdicht, @AttrWechselfussbett, @AttrKeyNapl, @AttrKeyNama,  " +
                "  @AttrKeyNapr, @AttrKeyNave, @AttrKeyNaen, @AttrKeyStkz,  " +
                "  @AttrKeyKond, @AttrVedesLieferantenanr, @AttrFestpreis, @AttrKeinEtikett,  " +
                "  @AttrSortiert, @AttrAboutyou, @AttrLegero, @AttrGaxsys,  " +
                "  @AttrGoertz, @AttrLookOfTheWeek, @AttrWerbeartikel, @AttrGrosshandel,  " +
                "  @AttrVertriebsstatus, @AttrLieferzeit, @AttrBestandDemo, @AttrKeyServ,  " +
                "  @AttrWerbemittel, @AttrMasse, @AttrVedes, @AttrDsl,  " +
                "  @AttrKeyVart, @AttrEkAbwicklung,  " +
                "  @AttrOhneBestand, @AttrKassenService)";
                
            // Removes every row of one client in a single statement. Like the short list and
            // select-all, it is bound by @Mandant, which is not in either parameter array here.
            _SqlDeleteFuerFilter = 
                "DELETE FROM dbo.attr WHERE attr_mandant = @Mandant";
        }

        protected override IDataParameter[]_ErstelleParameterListeFuerSpeicherung(
            Attr element)
        {
            // Each entry pairs a placeholder name with the current value of one property, in the
            // column order of the INSERT. Nullable properties such as attr_key_anla are handed
            // over as they are, so their null state reaches the parameter factory, which decides
            // how a null is sent.
            IDataParameter[] parameter = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter(
                    "@AttrMandant", element.attr_mandant),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyAgru", element.attr_key_agru),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyAaus", element.attr_key_aaus),
                Abfragen.ErzeugeParameter(
                    "@AttrMatrId", element.attr_matr_id),
                Abfragen.ErzeugeParameter(
                    "@AttrMatrBez", element.attr_matr_bez),
                Abfragen.ErzeugeParameter(
                    "@AttrFarbId", element.attr_farb_id),
                Abfragen.ErzeugeParameter(
                    "@AttrFarbBez", element.attr_farb_bez),
                Abfragen.ErzeugeParameter(
                    "@AttrFarbEas", element.attr_farb_eas),
                Abfragen.ErzeugeParameter(
                    "@AttrHerstArtnr", element.attr_herst_artnr),
                Abfragen.ErzeugeParameter(
                    "@AttrLiefArtnr", element.attr_lief_artnr),
                Abfragen.ErzeugeParameter(
                    "@AttrKatalogBez", element.attr_katalog_bez),
                Abfragen.ErzeugeParameter(
                    "@AttrNosFaehig", element.attr_nos_faehig),
                Abfragen.ErzeugeParameter(
                    "@AttrVland", element.attr_vland),
                Abfragen.ErzeugeParameter(
                    "@AttrWwsident", element.attr_wwsident),
                Abfragen.ErzeugeParameter(
                    "@AttrProspekt", element.attr_prospekt),
                Abfragen.ErzeugeParameter(
                    "@AttrEveinheit", element.attr_eveinheit),
                Abfragen.ErzeugeParameter(
                    "@AttrOeas", element.attr_oeas),
                Abfragen.ErzeugeParameter(
                    "@AttrEditor", element.attr_editor),
                Abfragen.ErzeugeParameter(
                    "@AttrEditdat", element.attr_editdat),
                Abfragen.ErzeugeParameter(
                    "@AttrOfedas", element.attr_ofedas),
                Abfragen.ErzeugeParameter(
                    "@AttrWeiteId", element.attr_weite_id),
                Abfragen.ErzeugeParameter(
                    "@AttrWeiteBez", element.attr_weite_bez),
                Abfragen.ErzeugeParameter(
                    "@AttrExportSchuhe24", element.attr_export_schuhe24),
                Abfragen.ErzeugeParameter(
                    "@AttrNoeiEigenschaft", element.attr_noei_eigenschaft),
                Abfragen.ErzeugeParameter(
                    "@AttrTLS", element.attr_tls),
                Abfragen.ErzeugeParameter(
                    "@AttrOss", element.attr_oss),
                Abfragen.ErzeugeParameter(
                    "@AttrBildId", element.attr_bild_id),
                Abfragen.ErzeugeParameter(
                    "@AttrGeschlecht", element.attr_geschlecht),
                Abfragen.ErzeugeParameter(
                    "@AttrZugabe", element.attr_zugabe),
                Abfragen.ErzeugeParameter(
                    "@AttrZugabefaehig", element.attr_zugabefaehig),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyAnla", element.attr_key_anla),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyBrei", element.attr_key_brei),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyEinl", element.attr_key_einl),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyHoch", element.attr_key_hoch),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyOfar", element.attr_key_ofar),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyOkat", element.attr_key_okat),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyOmat", element.attr_key_omat),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyTief", element.attr_key_tief),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyWass", element.attr_key_wass),
                Abfragen.ErzeugeParameter(
                    "@AttrPrime", element.attr_prime),
                Abfragen.ErzeugeParameter(
                    "@AttrEbayPlus", element.attr_ebay_plus),
                Abfragen.ErzeugeParameter(
                    "@AttrSchuheDe", element.attr_schuhe_de),
                Abfragen.ErzeugeParameter(
                    "@AttrZalando", element.attr_zalando),
                Abfragen.ErzeugeParameter(
                    "@AttrEbay", element.attr_ebay),
                Abfragen.ErzeugeParameter(
                    "@AttrAmazon", element.attr_amazon),
                Abfragen.ErzeugeParameter(
                    "@AttrSpartoo", element.attr_spartoo),
                Abfragen.ErzeugeParameter(
                    "@Attr1But", element.attr_1_but),
                Abfragen.ErzeugeParameter(
                    "@AttrReal", element.attr_real),
                Abfragen.ErzeugeParameter(
                    "@AttrOtto", element.attr_otto),
                Abfragen.ErzeugeParameter(
                    "@AttrMirapodo", element.attr_mirapodo),
                Abfragen.ErzeugeParameter(
                    "@AttrHood", element.attr_hood),
                Abfragen.ErzeugeParameter(
                    "@AttrKlingel", element.attr_klingel),
                Abfragen.ErzeugeParameter(
                    "@AttrOnlinefiliale", element.attr_onlinefiliale),
                Abfragen.ErzeugeParameter(
                    "@AttrKu13", element.attr_ku13),
                Abfragen.ErzeugeParameter(
                    "@AttrPos", element.attr_pos),
                Abfragen.ErzeugeParameter(
                    "@AttrVersVers", element.attr_vers_vers),
                Abfragen.ErzeugeParameter(
                    "@AttrTamaris", element.attr_tamaris),
                Abfragen.ErzeugeParameter(
                    "@AttrCheck24", element.attr_check24),
                Abfragen.ErzeugeParameter(
                    "@AttrYatego", element.attr_yatego),
                Abfragen.ErzeugeParameter(
                    "@AttrExportShopfair24", element.attr_export_shopfair24),
                Abfragen.ErzeugeParameter(
                    "@AttrWasserdicht", element.attr_wasserdicht),
                Abfragen.ErzeugeParameter(
                    "@AttrWechselfussbett", element.attr_wechselfussbett),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyNapl", element.attr_key_napl),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyNama", element.attr_key_nama),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyNapr", element.attr_key_napr),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyNave", element.attr_key_nave),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyNaen", element.attr_key_naen),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyStkz", element.attr_key_stkz),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyKond", element.attr_key_kond),
                Abfragen.ErzeugeParameter(
                    "@AttrVedesLieferantenanr", element.attr_vedes_lieferantenanr),
                Abfragen.ErzeugeParameter(
                    "@AttrFestpreis", element.attr_festpreis),
                Abfragen.ErzeugeParameter(
                    "@AttrKeinEtikett", element.attr_kein_etikett),
                Abfragen.ErzeugeParameter(
                    "@AttrSortiert", element.attr_sortiert),
                Abfragen.ErzeugeParameter(
                    "@AttrAboutyou", element.attr_aboutyou),
                Abfragen.ErzeugeParameter(
                    "@AttrLegero", element.attr_legero),
                Abfragen.ErzeugeParameter(
                    "@AttrGaxsys", element.attr_gaxsys),
                Abfragen.ErzeugeParameter(
                    "@AttrGoertz", element.attr_goertz),
                Abfragen.ErzeugeParameter(
                    "@AttrLookOfTheWeek", element.attr_look_of_the_week),
                Abfragen.ErzeugeParameter(
                    "@AttrWerbeartikel", element.attr_werbeartikel),
                Abfragen.ErzeugeParameter(
                    "@AttrGrosshandel", element.attr_grosshandel),
                Abfragen.ErzeugeParameter(
                    "@AttrVertriebsstatus", element.attr_vertriebsstatus),
                Abfragen.ErzeugeParameter(
                    "@AttrLieferzeit", element.attr_lieferzeit),
                Abfragen.ErzeugeParameter(
                    "@AttrBestandDemo", element.attr_bestand_demo),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyServ", element.attr_key_serv),
                Abfragen.ErzeugeParameter(
                    "@AttrWerbemittel", element.attr_werbemittel),
                Abfragen.ErzeugeParameter(
                    "@AttrMasse", element.attr_masse),
                Abfragen.ErzeugeParameter(
                    "@AttrVedes", element.attr_vedes),
                Abfragen.ErzeugeParameter(
                    "@AttrDsl", element.attr_dsl),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyVart", element.attr_key_vart),
                Abfragen.ErzeugeParameter(
                    "@AttrEkAbwicklung", element.attr_ek_abwicklung),
                Abfragen.ErzeugeParameter(
                    "@AttrOhneBestand", element.attr_ohne_bestand),
                Abfragen.ErzeugeParameter(
                    "@AttrKassenService", element.attr_kassen_service)
            };

            // A new array is returned on every call, so parameters are not shared between two save
            // operations.
            return parameter;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(
            Attr element)
        {
            // The key values come straight from the element. An element whose keys were changed
            // after reading therefore deletes the row with the new keys, not the one it was read
            // from.
            IDataParameter[] parameter = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter(
                    "@AttrMandant", element.attr_mandant),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyAgru", element.attr_key_agru),
                Abfragen.ErzeugeParameter(
                    "@AttrKeyAaus", element.attr_key_aaus)
            };
            
            // Like the save array, this is rebuilt on each call, so it always reflects the
            // element's key values at the time of the call.
            return parameter;
        }

        /// <summary>
        /// Runs the content check for one element and stores its result on the mapper. The result
        /// goes into AktuelleFehlermeldungen, which is what a caller reads after this call.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(
            Attr element)
        {
            // A new AttrPruefung is created for each call, and its result replaces the previous
            // messages instead of being added to them. Only the messages for the most recently
            // checked element stay visible.
            AktuelleFehlermeldungen = new AttrPruefung().Pruefe(element);

            return;
        }
    }
}

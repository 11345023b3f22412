/*
 * Maps address rows of the adrek table, whose personal columns are stored encrypted, onto the same
 * Adre elements that its base mapper handles. Reads wrap each such column in a DECRYPTBYKEY cast,
 * and writes wrap each matching parameter in ENCRYPTBYKEY with one named symmetric key. The base
 * class receives these fragments and builds its select, update and insert statements from them.
 * Every statement then passes through the base adjustment and
 * EncryptionMapperHelper.PasseStatementAn. List processing is replaced by one that runs the
 * helper's key open and close statements. Parameter names inside the write fragments must equal
 * those created in _ErstelleParameterListeFuerSpeicherung, otherwise the statements reference
 * undeclared variables.
 */
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;
using System;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Keeps the base mapper's element type and statement builders and replaces only the column
    /// expressions and table names that those builders receive.
    /// </summary>
    public class AdrekMapper : AdreMapper
    {
        // Platzhaltertexte
        private const string _PlatzhalterAnreKurz = "CAST(DECRYPTBYKEY(anre_Kurz) AS varchar(12))";
        private const string _PlatzhalterAdreMemo = "CAST(DECRYPTBYKEY(adre_memo) AS varchar(8000))";
        private const string _PlatzhalterAdreName1 = "CAST(DECRYPTBYKEY(adre_name1) AS varchar(60))";
        private const string _PlatzhalterAdreName2 = "CAST(DECRYPTBYKEY(adre_name2) AS varchar(60))";
        /// <summary>
        /// Fragments that cast to char return values padded with blanks to full length. For
        /// example, a 12-character street comes back as 12 characters followed by 18 blanks, while
        /// the varchar fragments return the text without padding.
        /// </summary>
        private const string _PlatzhalterAdreStrasse = "CAST(DECRYPTBYKEY(adre_strasse) AS char(30))";
        private const string _PlatzhalterAdrePofa = "CAST(DECRYPTBYKEY(adre_pofa) AS char(20))";
        private const string _PlatzhalterAdrePlz = "CAST(DECRYPTBYKEY(adre_plz) AS char(8))";
        private const string _PlatzhalterAdrePlzPofa = "CAST(DECRYPTBYKEY(adre_plzpofa) AS char(8))";
        private const string _PlatzhalterAdreOrt = "CAST(DECRYPTBYKEY(adre_ort) AS char(30))";
        private const string _PlatzhalterAdreTelefon = "CAST(DECRYPTBYKEY(adre_telefon) AS char(16))";
        private const string _PlatzhalterAdreTelefax = "CAST(DECRYPTBYKEY(adre_telefax) AS char(16))";
        private const string _PlatzhalterAdreInternet = "CAST(DECRYPTBYKEY(adre_internet) AS char(40))";
        private const string _PlatzhalterAdreEmail = "CAST(DECRYPTBYKEY(adre_email) AS char(80))";
        private const string _PlatzhalterAdreTitel = "CAST(DECRYPTBYKEY(adre_Titel) AS varchar(20))";
        private const string _PlatzhalterAdreInfix = "CAST(DECRYPTBYKEY(adre_infix) AS varchar(15))";
        private const string _PLatzhalterAdrePofaOrt = "CAST(DECRYPTBYKEY(adre_pofa_ort) AS char(30))";
        private const string _PlatzhalterAdreHausnummer = "CAST(DECRYPTBYKEY(adre_Hausnummer) AS varchar(15))";
        private const string _PlatzhalterAdreMobilTel = "CAST(DECRYPTBYKEY(adre_Mobiltel) AS varchar(16))";
        private const string _PlatzhalterAdreInitials = "CAST(DECRYPTBYKEY(adre_Initials) AS varchar(15))";
        private const string _PlatzhalterAdreFirma = "CAST(DECRYPTBYKEY(adre_firma) AS varchar(60))";
        private const string _PlatzhalterAdreFirma2 = "CAST(DECRYPTBYKEY(adre_firma2) AS varchar(60))";
        private const string _PlatzhalterAdreSocialMedia1 = "CAST(DECRYPTBYKEY(adre_socialmedia1) AS varchar(80))";
        private const string _PlatzhalterAdreSocialMedia2 = "CAST(DECRYPTBYKEY(adre_socialmedia2) AS varchar(80))";
        private const string _PlatzhalterAdreSocialMedia3 = "CAST(DECRYPTBYKEY(adre_socialmedia3) AS varchar(80))";
        private const string _PlatzhalterAdreGln = "CAST(DECRYPTBYKEY(adre_gln) AS varchar(14))";

        /// <summary>
        /// Table names handed to the builders; the anrek name is passed only to the select with
        /// descriptions.
        /// </summary>
        private const string _PlatzhalterTabelleAdre = "adrek";
        private const string _PlatzhalterTabelleAnre = "anrek";

        /// <summary>
        /// Each write fragment encrypts one parameter with the named key. SQL Server yields NULL
        /// from ENCRYPTBYKEY when that key is not open in the session, so these fragments only
        /// store data between key open and close.
        /// </summary>
        private const string _PlatzhalterUpdateAdreMemo = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreMemo)";
        private const string _PlatzhalterUpdateAdreName1 = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreName1)";
        private const string _PlatzhalterUpdateAdreName2 = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreName2)";
        private const string _PlatzhalterUpdateAdreStrasse = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreStrasse)";
        private const string _PlatzhalterUpdateAdrePofa = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdrePofa)";
        private const string _PlatzhalterUpdateAdrePlz = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdrePlz)";
        private const string _PlatzhalterUpdateAdrePlzPofa = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdrePlzpofa)";
        private const string _PlatzhalterUpdateAdreOrt = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreOrt)";
        private const string _PlatzhalterUpdateAdreTelefon = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreTelefon)";
        private const string _PlatzhalterUpdateAdreTelefax = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreTelefax)";
        private const string _PlatzhalterUpdateAdreInternet = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreInternet)";
        private const string _PlatzhalterUpdateAdreEmail = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreEmail)";
        private const string _PlatzhalterUpdateAdreTitel = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreTitel)";
        private const string _PlatzhalterUpdateAdreInfix = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreInfix)";
        private const string _PlatzhalterUpdateAdrePofaOrt = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdrePofaOrt)";
        private const string _PlatzhalterUpdateAdreHausnummer = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreHausnummer)";
        private const string _PlatzhalterUpdateAdreMobilTel = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreMobiltel)";
        private const string _PlatzhalterUpdateAdreInitials = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreInitials)";
        private const string _PlatzhalterUpdateAdreFirma = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreFirma)";
        private const string _PlatzhalterUpdateAdreFirma2 = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreFirma2)";
        private const string _PlatzhalterUpdateAdreSocialMedia1 = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreSocialmedia1)";
        private const string _PlatzhalterUpdateAdreSocialMedia2 = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreSocialmedia2)";
        private const string _PlatzhalterUpdateAdreSocialMedia3 = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreSocialmedia3)";
        private const string _PlatzhalterUpdateAdreGln = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AdreGln)";

        public override void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            // Assigned before the base call, so the replacement factory is already in place while
            // the base initialisation runs.
            _ErzeugeListenVerarbeitung = HoleListenVerarbeitung;
            base.InitialisiereMapper(dbZugriff);
        }

        protected override string _PasseStatementAn(string statement)
        {
            // The base adjustment runs first, and the helper then receives its finished result.
            return EncryptionMapperHelper.PasseStatementAn(base._PasseStatementAn(statement));
        }

        /// <summary>
        /// Definiert die zusätzlichen Sql-Statements für die verschlüsselte Adresstabelle.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list and first-address statements get only the table name and no decrypted
            // column expressions.
            _SqlSelectKurzliste = _DefiniereSqlKurzlisteStatement(_PlatzhalterTabelleAdre);

            _SqlSelectFuerErsteAdreAnsart = _DefiniereSqlSelectFuerErsteAdreAnsartStatement(_PlatzhalterTabelleAdre);

            // Only the postal code and town are decrypted for the list of towns, in this order:
            // postal code first, then town.
            _SqlSelectHoleAlleOrte = _DefiniereSqlSelectHoleAlleOrteStatement(
                _PlatzhalterAdrePlz,
                _PlatzhalterAdreOrt,
                _PlatzhalterTabelleAdre);

            // All arguments are plain strings passed by position, so their order must match the
            // builder's parameters. A swapped pair still compiles but puts one column's decrypted
            // value under another column's name. The salutation comes first and the two table
            // names come last.
            _SqlSelectAlleMitBezeichnung = _DefiniereSqlSelectAlleMitBezeichnungStatement(
                _PlatzhalterAnreKurz,
                _PlatzhalterAdreMemo,
                _PlatzhalterAdreName1,
                _PlatzhalterAdreName2,
                _PlatzhalterAdreStrasse,
                _PlatzhalterAdrePofa,
                _PlatzhalterAdrePlz,
                _PlatzhalterAdrePlzPofa,
                _PlatzhalterAdreOrt,
                _PlatzhalterAdreTelefon,
                _PlatzhalterAdreTelefax,
                _PlatzhalterAdreInternet,
                _PlatzhalterAdreEmail,
                _PlatzhalterAdreTitel,
                _PlatzhalterAdreInfix,
                _PLatzhalterAdrePofaOrt,
                _PlatzhalterAdreHausnummer,
                _PlatzhalterAdreMobilTel,
                _PlatzhalterAdreInitials,
                _PlatzhalterAdreFirma,
                _PlatzhalterAdreFirma2,
                _PlatzhalterAdreSocialMedia1,
                _PlatzhalterAdreSocialMedia2,
                _PlatzhalterAdreSocialMedia3,
                _PlatzhalterAdreGln,
                _PlatzhalterTabelleAdre,
                _PlatzhalterTabelleAnre);
        }

        /// <summary>
        /// Builds the standard read, write and delete statements from the same fragments as the
        /// additional statements. A new encrypted column therefore has to be added to each call in
        /// this method and to the select with descriptions.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Uses the same 24 read fragments in the same order as the select with descriptions,
            // without the salutation fragment and without the anrek table.
            _SqlSelectAlle = _DefiniereSqlSelectAlleStatement(
                _PlatzhalterAdreMemo,
                _PlatzhalterAdreName1,
                _PlatzhalterAdreName2,
                _PlatzhalterAdreStrasse,
                _PlatzhalterAdrePofa,
                _PlatzhalterAdrePlz,
                _PlatzhalterAdrePlzPofa,
                _PlatzhalterAdreOrt,
                _PlatzhalterAdreTelefon,
                _PlatzhalterAdreTelefax,
                _PlatzhalterAdreInternet,
                _PlatzhalterAdreEmail,
                _PlatzhalterAdreTitel,
                _PlatzhalterAdreInfix,
                _PLatzhalterAdrePofaOrt,
                _PlatzhalterAdreHausnummer,
                _PlatzhalterAdreMobilTel,
                _PlatzhalterAdreInitials,
                _PlatzhalterAdreFirma,
                _PlatzhalterAdreFirma2,
                _PlatzhalterAdreSocialMedia1,
                _PlatzhalterAdreSocialMedia2,
                _PlatzhalterAdreSocialMedia3,
                _PlatzhalterAdreGln,
                _PlatzhalterTabelleAdre);
            // The single-row read uses the identical fragment list, so both selects return the
            // same decrypted columns.
            _SqlSelectEinen = _DefiniereSqlSelectEinenStatement(
                _PlatzhalterAdreMemo,
                _PlatzhalterAdreName1,
                _PlatzhalterAdreName2,
                _PlatzhalterAdreStrasse,
                _PlatzhalterAdrePofa,
                _PlatzhalterAdrePlz,
                _PlatzhalterAdrePlzPofa,
                _PlatzhalterAdreOrt,
                _PlatzhalterAdreTelefon,
                _PlatzhalterAdreTelefax,
                _PlatzhalterAdreInternet,
                _PlatzhalterAdreEmail,
                _PlatzhalterAdreTitel,
                _PlatzhalterAdreInfix,
                _PLatzhalterAdrePofaOrt,
                _PlatzhalterAdreHausnummer,
                _PlatzhalterAdreMobilTel,
                _PlatzhalterAdreInitials,
                _PlatzhalterAdreFirma,
                _PlatzhalterAdreFirma2,
                _PlatzhalterAdreSocialMedia1,
                _PlatzhalterAdreSocialMedia2,
                _PlatzhalterAdreSocialMedia3,
                _PlatzhalterAdreGln,
                _PlatzhalterTabelleAdre);
            // The delete statements get only the table name, since deleting needs no decrypted or
            // encrypted values.
            _SqlDelete = _DefiniereSqlDeleteStatement(_PlatzhalterTabelleAdre);
            // Update and insert take the table name first and then the 24 write fragments, in the
            // same column order as the read fragments.
            _SqlUpdate = _DefiniereSqlUpdateStatement(
                _PlatzhalterTabelleAdre,
                _PlatzhalterUpdateAdreMemo,
                _PlatzhalterUpdateAdreName1,
                _PlatzhalterUpdateAdreName2,
                _PlatzhalterUpdateAdreStrasse,
                _PlatzhalterUpdateAdrePofa,
                _PlatzhalterUpdateAdrePlz,
                _PlatzhalterUpdateAdrePlzPofa,
                _PlatzhalterUpdateAdreOrt,
                _PlatzhalterUpdateAdreTelefon,
                _PlatzhalterUpdateAdreTelefax,
                _PlatzhalterUpdateAdreInternet,
                _PlatzhalterUpdateAdreEmail,
                _PlatzhalterUpdateAdreTitel,
                _PlatzhalterUpdateAdreInfix,
                _PlatzhalterUpdateAdrePofaOrt,
                _PlatzhalterUpdateAdreHausnummer,
                _PlatzhalterUpdateAdreMobilTel,
                _PlatzhalterUpdateAdreInitials,
                _PlatzhalterUpdateAdreFirma,
                _PlatzhalterUpdateAdreFirma2,
                _PlatzhalterUpdateAdreSocialMedia1,
                _PlatzhalterUpdateAdreSocialMedia2,
                _PlatzhalterUpdateAdreSocialMedia3,
                _PlatzhalterUpdateAdreGln);
            // Insert receives the same write fragments as update, so a new row is encrypted
            // exactly like a changed one.
            _SqlInsert = _DefiniereSqlInsertStatement(
                _PlatzhalterTabelleAdre,
                _PlatzhalterUpdateAdreMemo,
                _PlatzhalterUpdateAdreName1,
                _PlatzhalterUpdateAdreName2,
                _PlatzhalterUpdateAdreStrasse,
                _PlatzhalterUpdateAdrePofa,
                _PlatzhalterUpdateAdrePlz,
                _PlatzhalterUpdateAdrePlzPofa,
                _PlatzhalterUpdateAdreOrt,
                _PlatzhalterUpdateAdreTelefon,
                _PlatzhalterUpdateAdreTelefax,
                _PlatzhalterUpdateAdreInternet,
                _PlatzhalterUpdateAdreEmail,
                _PlatzhalterUpdateAdreTitel,
                _PlatzhalterUpdateAdreInfix,
                _PlatzhalterUpdateAdrePofaOrt,
                _PlatzhalterUpdateAdreHausnummer,
                _PlatzhalterUpdateAdreMobilTel,
                _PlatzhalterUpdateAdreInitials,
                _PlatzhalterUpdateAdreFirma,
                _PlatzhalterUpdateAdreFirma2,
                _PlatzhalterUpdateAdreSocialMedia1,
                _PlatzhalterUpdateAdreSocialMedia2,
                _PlatzhalterUpdateAdreSocialMedia3,
                _PlatzhalterUpdateAdreGln);
            // Deleting by filter also receives only the table name.
            _SqlDeleteFuerFilter = _DefiniereSqlDeleteFuerFilterStatement(_PlatzhalterTabelleAdre);
        }

        /// <summary>
        /// Erstellt das Array der Sql-Parameter für das Element element zum Laden bzw. Schreiben.
        /// </summary>
        /// <param name="element">Das Element, das geladen/geschrieben werden soll</param>
        /// <returns>Array mit den Parametern für das Statement</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Adre element)
        {
            // The array has 34 slots: 24 string fields with write fragments plus 10 plain fields.
            // Every index from 0 to 33 is filled; a skipped index would leave a null entry in the
            // array.
            IDataParameter[] parameterListe = new IDataParameter[34];
            // Plain fields go through ErzeugeParameter without a type or size and have no write
            // fragment in this class.
            parameterListe[0] = Abfragen.ErzeugeParameter("@AdreTyp", element.adre_typ);
            parameterListe[1] = Abfragen.ErzeugeParameter("@AdreKeyAdre", element.adre_key_adre);
            parameterListe[2] = Abfragen.ErzeugeParameter("@AdreAnsart", element.adre_ansart);
            parameterListe[3] = Abfragen.ErzeugeParameter("@AdreMandant", element.adre_mandant);
            parameterListe[4] = Abfragen.ErzeugeParameter("@AdreLand", element.adre_land);
            // Fields with write fragments use AnsiString with an explicit size. The value is
            // therefore encrypted as varchar bytes, which the varchar and char casts expect on
            // read; bytes of a Unicode string would decode to different text.
            parameterListe[5] = Abfragen.ErzeugeStringParameter("@AdreMemo", element.adre_memo, DbType.AnsiString, 8000);
            parameterListe[6] = Abfragen.ErzeugeParameter("@AdreAnrede", element.adre_anrede);
            // Size 60 matches the varchar(60) read cast for name 1, and the same pairing holds for
            // name 2 and both company fields.
            parameterListe[7] = Abfragen.ErzeugeStringParameter("@AdreName1", element.adre_name1, DbType.AnsiString, 60);
            parameterListe[8] = Abfragen.ErzeugeStringParameter("@AdreName2", element.adre_name2, DbType.AnsiString, 60);
            parameterListe[9] = Abfragen.ErzeugeStringParameter("@AdreStrasse", element.adre_strasse, DbType.AnsiString, 30);
            parameterListe[10] = Abfragen.ErzeugeStringParameter("@AdrePofa", element.adre_pofa, DbType.AnsiString, 20);
            parameterListe[11] = Abfragen.ErzeugeStringParameter("@AdrePlz", element.adre_plz, DbType.AnsiString, 8);
            // The second postal code uses size 8, like the first, matching its char(8) read cast.
            parameterListe[12] = Abfragen.ErzeugeStringParameter("@AdrePlzpofa", element.adre_plzpofa, DbType.AnsiString, 8);
            parameterListe[13] = Abfragen.ErzeugeStringParameter("@AdreOrt", element.adre_ort, DbType.AnsiString, 30);
            parameterListe[14] = Abfragen.ErzeugeStringParameter("@AdreTelefon", element.adre_telefon, DbType.AnsiString, 16);
            parameterListe[15] = Abfragen.ErzeugeStringParameter("@AdreTelefax", element.adre_telefax, DbType.AnsiString, 16);
            parameterListe[16] = Abfragen.ErzeugeStringParameter("@AdreInternet", element.adre_internet, DbType.AnsiString, 40);
            parameterListe[17] = Abfragen.ErzeugeStringParameter("@AdreEmail", element.adre_email, DbType.AnsiString, 80);
            // The editor and edit date are plain parameters, so they are stored and read back
            // unencrypted alongside the encrypted address fields.
            parameterListe[18] = Abfragen.ErzeugeParameter("@AdreEditor", element.adre_editor);
            parameterListe[19] = Abfragen.ErzeugeParameter("@AdreEditdat", element.adre_editdat);
            parameterListe[20] = Abfragen.ErzeugeParameter("@AdreAnre", element.adre_anre);
            parameterListe[21] = Abfragen.ErzeugeStringParameter("@AdreTitel", element.adre_titel, DbType.AnsiString, 20);
            parameterListe[22] = Abfragen.ErzeugeStringParameter("@AdreInfix", element.adre_infix, DbType.AnsiString, 15);
            parameterListe[23] = Abfragen.ErzeugeStringParameter("@AdrePofaOrt", element.adre_pofa_ort, DbType.AnsiString, 30);
            parameterListe[24] = Abfragen.ErzeugeStringParameter("@AdreHausnummer", element.adre_hausnummer, DbType.AnsiString, 15);
            parameterListe[25] = Abfragen.ErzeugeStringParameter("@AdreMobiltel", element.adre_mobiltel, DbType.AnsiString, 16);
            parameterListe[26] = Abfragen.ErzeugeStringParameter("@AdreInitials", element.adre_initials, DbType.AnsiString, 15);
            parameterListe[27] = Abfragen.ErzeugeStringParameter("@AdreFirma", element.adre_firma, DbType.AnsiString, 60);
            // The category is a plain field placed between the two company fields; the array index
            // has no link to the order of the fragments.
            parameterListe[28] = Abfragen.ErzeugeParameter("@AdreKategorie", element.adre_kategorie);
            parameterListe[29] = Abfragen.ErzeugeStringParameter("@AdreFirma2", element.adre_firma2, DbType.AnsiString, 60);
            parameterListe[30] = Abfragen.ErzeugeStringParameter("@AdreSocialmedia1", element.adre_socialmedia1, DbType.AnsiString, 80);
            parameterListe[31] = Abfragen.ErzeugeStringParameter("@AdreSocialmedia2", element.adre_socialmedia2, DbType.AnsiString, 80);
            parameterListe[32] = Abfragen.ErzeugeStringParameter("@AdreSocialmedia3", element.adre_socialmedia3, DbType.AnsiString, 80);
            // The last index is 33, the final slot of the 34-element array.
            parameterListe[33] = Abfragen.ErzeugeStringParameter("@AdreGln", element.adre_gln, DbType.AnsiString, 14);

            // The same array serves both update and insert, because both statements reference the
            // same parameter names.
            return parameterListe;
        }

        /// <summary>
        /// Erzeugt die Listenverarbeitung, die den Schlüssel für die Verschlüsselung öffnet und schließt.
        /// </summary>
        /// <returns>Listenverarbeitung für verschlüsselte Adressen</returns>
        private IDatenMapperListenVerarbeitung<GlobaleDefinitionen.Adre> HoleListenVerarbeitung()
        {
            // A new instance is created each time the factory is called, so separate list runs do
            // not share list processing state.
            DatenEncMapperListenVerarbeitung<GlobaleDefinitionen.Adre> listenVerarbeitung = new DatenEncMapperListenVerarbeitung<GlobaleDefinitionen.Adre>();
            // Gives the list processing this mapper's query object, so that it runs its statements
            // through the same database access as the mapper.
            listenVerarbeitung.Abfrage = Abfragen;
            // Filtered loading is delegated back to this mapper's _HoleAlleFuerFilter.
            listenVerarbeitung.HoleAlleFuerFilter = _HoleAlleFuerFilter;
            // The open and close statements come from the helper. They bracket the list work, so
            // the DECRYPTBYKEY and ENCRYPTBYKEY fragments run while the key is open.
            listenVerarbeitung.SqlKeyOpen = EncryptionMapperHelper.SqlKeyOpen;
            listenVerarbeitung.SqlKeyClose = EncryptionMapperHelper.SqlKeyClose;

            // Returned through the interface type, which is the form stored in
            // _ErzeugeListenVerarbeitung during initialisation.
            return listenVerarbeitung;
        }
    }
}

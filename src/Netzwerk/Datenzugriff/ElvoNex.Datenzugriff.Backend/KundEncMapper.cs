/*
 * Adapts the customer mapper so that sensitive customer and address columns are written encrypted
 * and read back decrypted inside SQL Server. Both statement-definition overrides first let
 * KundMapper build its statements. They then rebuild the selects with DECRYPTBYKEY casts, and the
 * insert and update with ENCRYPTBYKEY over the matching parameters. Every statement then passes
 * through the base adjustment and EncryptionMapperHelper.PasseStatementAn. List loads go through a
 * DatenEncMapperListenVerarbeitung that carries the helper's key open and key close SQL. The save
 * parameter list must use exactly the parameter names that the encrypting fragments reference.
 */
using System;
using System.Data;
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KundEncMapper : KundMapper
    {
        #region Private Konstanten

        /// <summary>
        /// Select-side fragments: each decrypts one stored column and casts the result to a fixed
        /// text type, so the base select builders can put them where the plain column would go.
        /// CHAR targets come back space-padded to their width; VARCHAR targets do not. The widths
        /// for kurz (12), kundenkarte (21), USt_Ident (16) and the Notiz columns (50) equal the
        /// sizes of the matching save parameters.
        /// </summary>
        private const string _PlatzhalterKundKurz = "CAST(DECRYPTBYKEY(kund_kurz) AS CHAR(12))";
        private const string _PlatzhalterKundMemo = "CAST(DECRYPTBYKEY(kund_memo) AS CHAR(4000))";
        private const string _PlatzhalterKundKundenkarte = "CAST(DECRYPTBYKEY(kund_kundenkarte) AS CHAR(21))";
        private const string _PlatzhalterKundUstIdent = "CAST(DECRYPTBYKEY(kund_USt_Ident) AS VARCHAR(16))";
        private const string _PlatzhalterKundNotiz1 = "CAST(DECRYPTBYKEY(Kund_Notiz1) AS VARCHAR(50))";
        private const string _PlatzhalterKundNotiz2 = "CAST(DECRYPTBYKEY(Kund_Notiz2) AS VARCHAR(50))";
        private const string _PlatzhalterKundNotiz3 = "CAST(DECRYPTBYKEY(Kund_Notiz3) AS VARCHAR(50))";
        private const string _PlatzhalterKundNotiz4 = "CAST(DECRYPTBYKEY(Kund_Notiz4) AS VARCHAR(50))";

        private const string _PlatzhalterParameterKundKurz = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @KundKurz)";
        private const string _PlatzhalterParameterKundMemo = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @KundMemo)";
        private const string _PlatzhalterParameterKundKundenkarte = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @KundKundenkarte)";
        private const string _PlatzhalterParameterKundUstIdent = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @KundUStIdent)";
        private const string _PlatzhalterParameterKundNotiz1 = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @KundNotiz1)";
        private const string _PlatzhalterParameterKundNotiz2 = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @KundNotiz2)";
        private const string _PlatzhalterParameterKundNotiz3 = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @KundNotiz3)";
        private const string _PlatzhalterParameterKundNotiz4 = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @KundNotiz4)";

        /// <summary>
        /// Decrypting fragments for the address columns, used only by the customers-for-address
        /// query built in _DefiniereZusaetzlicheSqlStatements.
        /// </summary>
        private const string _PlatzhalterAdreName1 = "CAST(DECRYPTBYKEY(adre_name1) AS varchar(60))";
        private const string _PlatzhalterAdreName2 = "CAST(DECRYPTBYKEY(adre_name2) AS varchar(60))";
        private const string _PlatzhalterAdreStrasse = "CAST(DECRYPTBYKEY(adre_strasse) AS char(30))";
        private const string _PlatzhalterAdreHausnummer = "CAST(DECRYPTBYKEY(adre_Hausnummer) AS varchar(15))";
        private const string _PlatzhalterAdrePlz = "CAST(DECRYPTBYKEY(adre_plz) AS char(8))";
        private const string _PlatzhalterAdreOrt = "CAST(DECRYPTBYKEY(adre_ort) AS char(30))";
        /// <summary>
        /// Table name handed to the customers-for-address builder instead of the base class's
        /// default table.
        /// </summary>
        private const string _PlatzhalterTabelleAdre = "adrek";

        #endregion Private Konstanten

        /// <summary>
        /// Calls the base first so that every statement not reassigned here, such as the delete,
        /// keeps the base definition. The assignments below then replace the base versions.
        /// Reversing the order would let the base overwrite the encrypted variants.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            base._DefiniereGenerierteSqlStatements();

            // The four select variants all receive the same eight decrypting fragments in the same
            // order. The builders take them positionally, so the argument order must stay aligned
            // with the builder signatures.
            _SqlSelectKundStern =
                _DefiniereSqlSelectKundSternStatement(_PlatzhalterKundKurz, _PlatzhalterKundMemo, _PlatzhalterKundKundenkarte,
                                                      _PlatzhalterKundUstIdent, _PlatzhalterKundNotiz1, _PlatzhalterKundNotiz2,
                                                      _PlatzhalterKundNotiz3, _PlatzhalterKundNotiz4);
            _SqlSelectKundeFuerKundenNr =
                _DefiniereSqlSelectKundeFuerKundenNrStatement(_PlatzhalterKundKurz, _PlatzhalterKundMemo, _PlatzhalterKundKundenkarte,
                                                              _PlatzhalterKundUstIdent, _PlatzhalterKundNotiz1, _PlatzhalterKundNotiz2,
                                                              _PlatzhalterKundNotiz3, _PlatzhalterKundNotiz4);
            _SqlSelectAlle =
                _DefiniereSqlSelectAlleStatement(_PlatzhalterKundKurz, _PlatzhalterKundMemo, _PlatzhalterKundKundenkarte,
                                                 _PlatzhalterKundUstIdent, _PlatzhalterKundNotiz1, _PlatzhalterKundNotiz2,
                                                 _PlatzhalterKundNotiz3, _PlatzhalterKundNotiz4);
            _SqlSelectEinen = _DefiniereSqlSelectEinenStatement(_PlatzhalterKundKurz, _PlatzhalterKundMemo, _PlatzhalterKundKundenkarte,
                                                                _PlatzhalterKundUstIdent, _PlatzhalterKundNotiz1, _PlatzhalterKundNotiz2,
                                                                _PlatzhalterKundNotiz3, _PlatzhalterKundNotiz4);

            // Update and insert receive the encrypting fragments in the same positional order as
            // the selects, so values are encrypted by SQL Server as they are written.
            _SqlUpdate = _DefiniereSqlUpdateStatement(_PlatzhalterParameterKundKurz, _PlatzhalterParameterKundMemo,
                                                      _PlatzhalterParameterKundKundenkarte, _PlatzhalterParameterKundUstIdent,
                                                      _PlatzhalterParameterKundNotiz1, _PlatzhalterParameterKundNotiz2,
                                                      _PlatzhalterParameterKundNotiz3, _PlatzhalterParameterKundNotiz4);
            _SqlInsert = _DefiniereSqlInsertStatement(_PlatzhalterParameterKundKurz, _PlatzhalterParameterKundMemo,
                                                      _PlatzhalterParameterKundKundenkarte, _PlatzhalterParameterKundUstIdent,
                                                      _PlatzhalterParameterKundNotiz1, _PlatzhalterParameterKundNotiz2,
                                                      _PlatzhalterParameterKundNotiz3, _PlatzhalterParameterKundNotiz4);
            // The duplicate search only needs kund_kurz decrypted, because that is the one
            // fragment passed to its builder.
            _SqlSelectDubletten = _DefiniereSqlSelectDublettenStatement(_PlatzhalterKundKurz);
        }

        /// <summary>
        /// Same pattern as the generated statements: the base defines its additional statements
        /// first, and two of them are then replaced with variants that decrypt.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            base._DefiniereZusaetzlicheSqlStatements();
            _SqlSelectSuchergebnis = _DefiniereSqlSelectSuchergebnisStatement(_PlatzhalterKundKurz);
            _SelectKundenFuerAdresse =
                _DefiniereSelectKundenFuerAdresseStatement(_PlatzhalterTabelleAdre, _PlatzhalterAdreName1, _PlatzhalterAdreName2,
                                                           _PlatzhalterAdreStrasse, _PlatzhalterAdreHausnummer, _PlatzhalterAdrePlz,
                                                           _PlatzhalterAdreOrt);
        }

        public override void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            // The encrypted list-processing factory is assigned before the base initialization
            // runs, so that the factory is already in place during that initialization.
            _ErzeugeListenVerarbeitung = _ErzeugeEncListenVerarbeitung;
            base.InitialisiereMapper(dbZugriff);
        }

        /// <summary>
        /// Chains two adjustments. The base adjustment runs first, then the encryption helper works
        /// on its output, so every statement this mapper executes gets both.
        /// </summary>
        protected override string _PasseStatementAn(string statement)
        {
            var ergebnis = base._PasseStatementAn(statement);
            ergebnis = EncryptionMapperHelper.PasseStatementAn(ergebnis);
            return ergebnis;
        }

        /// <summary>
        /// Only the mandant is checked. A value of 0 or below raises an ArgumentException without a
        /// message, and kund_kund is not checked.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Kund element)
        {
            if (element.kund_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kund element)
        {
            IDataParameter[] parameterListe =
            {
                Abfragen.ErzeugeParameter("@Mandant",                element.kund_mandant),
                Abfragen.ErzeugeParameter("@KundKeyKund",            element.kund_key_kund),
                Abfragen.ErzeugeParameter("@KundSpr",                element.kund_spr),
                Abfragen.ErzeugeParameter("@KundKund",               element.kund_kund),
                Abfragen.ErzeugeStringParameter("@KundKurz",         element.kund_kurz,        DbType.AnsiString, 12),
                Abfragen.ErzeugeStringParameter("@KundMemo",         element.kund_memo,        DbType.AnsiString, 8000),
                Abfragen.ErzeugeParameter("@KundLimit",              element.kund_limit),
                Abfragen.ErzeugeParameter("@KundGeb",                element.kund_geb),
                Abfragen.ErzeugeParameter("@KundKunkarte",           element.kund_kunkarte),
                Abfragen.ErzeugeParameter("@KundZahlungsart",        element.kund_zahlungsart),
                Abfragen.ErzeugeStringParameter("@KundKundenkarte",  element.kund_kundenkarte, DbType.AnsiString, 21),
                Abfragen.ErzeugeParameter("@KundRabattsatz",         element.kund_rabattsatz),
                Abfragen.ErzeugeParameter("@KundRabatt",             element.kund_rabatt),
                Abfragen.ErzeugeParameter("@KundVerbundNr",          element.kund_verbundnr),
                Abfragen.ErzeugeParameter("@KundEditor",             element.kund_editor),
                Abfragen.ErzeugeParameter("@KundEditdat",            element.kund_editdat),
                Abfragen.ErzeugeParameter("@KundEigenschaft1",       element.kund_eigenschaft1),
                Abfragen.ErzeugeParameter("@KundEigenschaft2",       element.kund_eigenschaft2),
                Abfragen.ErzeugeParameter("@KundEigenschaft3",       element.kund_eigenschaft3),
                Abfragen.ErzeugeParameter("@KundEigenschaft4",       element.kund_eigenschaft4),
                Abfragen.ErzeugeParameter("@KundEigenschaft5",       element.kund_eigenschaft5),
                Abfragen.ErzeugeParameter("@KundAnlagedatum",        element.kund_anlagedatum),
                Abfragen.ErzeugeParameter("@KundDeleditor",          element.kund_deleditor),
                Abfragen.ErzeugeParameter("@KundDeldat",             element.kund_deldat),
                Abfragen.ErzeugeParameter("@KundPraemie",            element.kund_praemie),
                Abfragen.ErzeugeParameter("@KundPraedat",            element.kund_praedat),
                Abfragen.ErzeugeParameter("@KundKonzernNr",          element.kund_konzernnr),
                Abfragen.ErzeugeParameter("@KundDatErstkauf",        element.kund_dat_erstkauf),
                Abfragen.ErzeugeParameter("@KundTotalMenge",         element.kund_total_menge),
                Abfragen.ErzeugeParameter("@KundTotalUmsatz",        element.kund_total_umsatz),
                Abfragen.ErzeugeStringParameter("@KundUStIdent",     element.kund_ust_ident,    DbType.AnsiString, 16),
                Abfragen.ErzeugeParameter("@KundNoMailing",          element.kund_no_mailing),
                Abfragen.ErzeugeParameter("@KundEigenschaft1Old",    element.kund_eigenschaft1_old),
                Abfragen.ErzeugeParameter("@KundEigenschaft2Old",    element.kund_eigenschaft2_old),
                Abfragen.ErzeugeParameter("@KundEigenschaft3Old",    element.kund_eigenschaft3_old),
                Abfragen.ErzeugeParameter("@KundEigenschaft4Old",    element.kund_eigenschaft4_old),
                Abfragen.ErzeugeParameter("@KundEigenschaft5Old",    element.kund_eigenschaft5_old),
                Abfragen.ErzeugeParameter("@KundDatLastkauf",        element.kund_dat_lastkauf),
                Abfragen.ErzeugeParameter("@KundKeyFili",            element.kund_key_fili),
                Abfragen.ErzeugeStringParameter("@KundNotiz1",       element.kund_notiz1,       DbType.AnsiString, 50),
                Abfragen.ErzeugeStringParameter("@KundNotiz2",       element.kund_notiz2,       DbType.AnsiString, 50),
                Abfragen.ErzeugeStringParameter("@KundNotiz3",       element.kund_notiz3,       DbType.AnsiString, 50),
                Abfragen.ErzeugeStringParameter("@KundNotiz4",       element.kund_notiz4,       DbType.AnsiString, 50),
                Abfragen.ErzeugeParameter("@KundKinder",             element.kund_kinder),
                Abfragen.ErzeugeParameter("@KundFibukonto",          element.kund_fibukonto),
                Abfragen.ErzeugeParameter("@KundIstMitarbeiter",     element.kund_ist_mitarbeiter),
                Abfragen.ErzeugeParameter("@KundGwvAktiv",           element.kund_gwv_aktiv),
                Abfragen.ErzeugeParameter("@KundEmailKassenbon",     element.kund_emailkassenbon)
            };
            // The same array serves both insert and update, so it must contain every name either
            // statement references.
            return parameterListe;
        }

        /// <summary>
        /// Deletion is keyed by mandant and kund_kund. These names must match the delete statement
        /// inherited from KundMapper, which this class does not redefine.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kund element)
        {
            IDataParameter[] parameterListe =
            {
                Abfragen.ErzeugeParameter("@Mandant",    element.kund_mandant),
                Abfragen.ErzeugeParameter("@KundKund",   element.kund_kund)
            };
            return parameterListe;
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Kund element)
        {
            // A new KundPruefung is created for each call, and its result replaces the previous
            // messages rather than adding to them.
            AktuelleFehlermeldungen = new KundPruefung().Pruefe(element);
        }

        /// <summary>
        /// Factory installed by InitialisiereMapper. Each call builds a new list processor that
        /// shares this mapper's Abfragen.
        /// </summary>
        private IDatenMapperListenVerarbeitung<Kund> _ErzeugeEncListenVerarbeitung()
        {
            var listenVerarbeitung = new DatenEncMapperListenVerarbeitung<Kund>();
            listenVerarbeitung.Abfrage = Abfragen;
            // The delegate is bound through base, so it always calls KundMapper's
            // _HoleAlleFuerFilter even if a subclass overrides that method.
            listenVerarbeitung.HoleAlleFuerFilter = base._HoleAlleFuerFilter;
            // SQL Server's DECRYPTBYKEY returns NULL unless the symmetric key is open in the
            // session, so the processor is handed the helper's statements to open the key and
            // close it again.
            listenVerarbeitung.SqlKeyOpen = EncryptionMapperHelper.SqlKeyOpen;
            listenVerarbeitung.SqlKeyClose = EncryptionMapperHelper.SqlKeyClose;
            return listenVerarbeitung;
        }
    }
}

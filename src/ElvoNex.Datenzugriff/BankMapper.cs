/*
 * Maps rows of the dbo.bank table to Bank objects and back, and keeps the account number, IBAN and
 * SWIFT/BIC encrypted in the database but decrypted in memory. Fixed SQL statements are registered
 * in two override hooks, and parameter arrays are built to match their placeholder names. On save,
 * each element first gets its edit stamp, then is encrypted, handed to the base mapper, and
 * finally decrypted again so the caller keeps plain values. Reads decrypt the same three fields
 * through _AktualisiereDatenobjektAus. Two extra queries return the bank data for a key and the
 * highest bank number in use for a key.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using ElvoNex.Datenzugriff.Basis;
using ElvoNex.Datenzugriff.Implementationen.Verschluesselung;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BankMapper: DatenMapper<GlobaleDefinitionen.Bank>, IBankMapper 
    {
        #region Members
        /// <summary>
        /// Filled in _DefiniereZusaetzlicheSqlStatements and executed by HoleBankdatenFuer.
        /// </summary>
        private string _SqlHoleBankdatenFuer;
        /// <summary>
        /// Despite the name, this query returns the current maximum bank number, not the next one;
        /// HoleHoechtseBankNummerFuerBank uses it.
        /// </summary>
        private string _SqlHoleNachsteBankNummer;
        /// <summary>
        /// One provider serves both directions, so values written with Encrypt must be readable by
        /// the same provider's Decrypt.
        /// </summary>
        private readonly ICryptoProvider _ElvoNexCryptoProvider;
        #endregion

        #region Constructors
        /// <summary>
        /// Without arguments the mapper creates its own ElvoNexCryptoProvider; the other overloads
        /// let a provider be injected.
        /// </summary>
        public BankMapper() : this(new ElvoNexCryptoProvider())
        {
        }

        public BankMapper(ICryptoProvider cryptoProvider) : base()
        {
            _ElvoNexCryptoProvider = cryptoProvider;
        }

        
        public BankMapper(IDbZugriff dbZugriff) : this(dbZugriff, new ElvoNexCryptoProvider())
        {
        }
        
        public BankMapper(IDbZugriff dbZugriff, ICryptoProvider elvoNexCryptoProvider) : base(dbZugriff)
        {
            _ElvoNexCryptoProvider = elvoNexCryptoProvider;
        }
        #endregion

        #region Protected Methodes
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list selects only the mandant column for all rows of that mandant.
            _SqlSelectKurzliste = "SELECT bank_mandant FROM dbo.bank WHERE bank_mandant = @Mandant";

            // Rows come back only when option 5011 of the mandant has the value 1; if the option
            // row is missing, the subquery yields NULL and the query returns nothing. Only
            // bank_typ 2 rows match, and @KeyKund is compared with bank_key_bank.
            _SqlHoleBankdatenFuer = @"
SELECT * FROM dbo.bank 
 WHERE bank_mandant = @Mandant 
   AND bank_key_bank = @KeyKund 
   AND bank_typ = 2
   AND (SELECT opti_wert 
          FROM dbo.opti 
         WHERE opti_mandant = @Mandant 
           AND opti_option = 5011) = 1";

            // Rows with a set bank_deldat are ignored, so a deleted bank with a higher number does
            // not count toward the maximum.
            _SqlHoleNachsteBankNummer = @"SELECT MAX(bank_bank) 
FROM dbo.bank
WHERE bank_mandant = @Mandant 
AND bank_key_bank = @BankKeyBank
AND bank_deldat IS NULL";
        }

        /// <summary>
        /// The record is not read here; this step only decrypts the three encrypted fields of the
        /// given element and returns that same instance.
        /// </summary>
        protected override Bank _AktualisiereDatenobjektAus(IDataRecord datensatz, Bank element)
        {
            return _EntschluesseleVerschluesselteFelderIn(element);
        }

        private Bank _EntschluesseleVerschluesselteFelderIn(Bank element)
        {
            // Each field is replaced in place by its decrypted value, so calling this on already
            // plain values would run Decrypt on plaintext.
            element.bank_iban = _ElvoNexCryptoProvider.Decrypt(element.bank_iban);
            element.bank_swift_bic = _ElvoNexCryptoProvider.Decrypt(element.bank_swift_bic);
            element.bank_konto = _ElvoNexCryptoProvider.Decrypt(element.bank_konto);

            return element;
        }

        public override void Speichere(ServerParameter serverParameter, Bank element)
        {
            // The edit stamp is set before encryption so it is part of what the base mapper
            // stores.
            _SetzeEditdat(serverParameter, element);

            _VerschlueselleFelderIn(element);

            base.Speichere(serverParameter, element);

            // Decrypting after the base save restores plain values on the caller's object, which
            // was encrypted in place for the write.
            _EntschluesseleVerschluesselteFelderIn(element);
        }

        private void _VerschlueselleFelderIn(Bank element)
        {
            element.bank_iban = _ElvoNexCryptoProvider.Encrypt(element.bank_iban);
            element.bank_swift_bic = _ElvoNexCryptoProvider.Encrypt(element.bank_swift_bic);
            element.bank_konto = _ElvoNexCryptoProvider.Encrypt(element.bank_konto);
        }

        /// <summary>
        /// All elements are stamped and encrypted in one pass before the single base call, then all
        /// are decrypted in a second pass after it.
        /// </summary>
        public override void SpeichereListe(ServerParameter serverParameter, IList<Bank> elemente)
        {
            foreach (var bank in elemente)
            {
                _SetzeEditdat(serverParameter, bank);
                _VerschlueselleFelderIn(bank);
            }
            base.SpeichereListe(serverParameter, elemente);
            foreach (var bank in elemente)
            {
                _EntschluesseleVerschluesselteFelderIn(bank);
            }
        }
        
        public ObservableCollection<GlobaleDefinitionen.Bank> HoleBankdatenFuer(
            GlobaleDefinitionen.ServerParameter parameter, 
            int keyKund)
        {
            // @Mandant comes from the server parameter and also feeds the option subquery in the
            // statement.
            IDataParameter[] listeParameter = 
            {
                Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant), 
                Abfragen.ErzeugeParameter("@KeyKund", keyKund)
            };


            // An empty collection results whenever option 5011 is not 1 or no bank_typ 2 row
            // exists for the key.
            return _FuehreSqlStatementAus(parameter, listeParameter, _SqlHoleBankdatenFuer);
        }

        /// <summary>
        /// Die höchste Banknummer der ungelöschten Banken zu einem Kunden wird geholt.
        /// </summary>
        /// <param name="serverParameter">Der Serverparameter</param>
        /// <param name="bankKeyBank">Die Id (key_kund) der Bank</param>
        /// <returns>Banknummer der ungeloeschten Bank, die am höchsten ist, sonst 0.</returns>
        public int HoleHoechtseBankNummerFuerBank(ServerParameter serverParameter, int bankKeyBank)
        {
            IDataParameter[] parameter =
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@BankKeyBank", bankKeyBank)
            };

            // For example, undeleted rows with bank_bank 1 and 3 plus a deleted row with 5 give 3;
            // with no matching rows MAX yields NULL, which arrives as DBNull.
            var hoechtseBankNummer = Abfragen.ErmittleWertAusStatement(serverParameter, _SqlHoleNachsteBankNummer, parameter, CommandType.Text);

            // The DBNull check must come first, because casting DBNull.Value to int would throw.
            if (hoechtseBankNummer != DBNull.Value && (int)hoechtseBankNummer != 0)
            {
                return (int)hoechtseBankNummer;
            }

            return 0;
        }
        protected override void _SetzeEditdat(ServerParameter serverParameter, Bank element)
        {
            // An element the base reports as unchanged keeps its old editor and date.
            if (_AbbildungIstNichtgeaendert(element))
            {
                return;
            }
            element.bank_editdat = AktuellesDatum();
            // Without a server parameter the editor is stored as 0; the editor value is narrowed
            // to short.
            element.bank_editor = (short)(serverParameter == null ? 0 : serverParameter.Editor);
        }
        /// <summary>
        /// Statements, die erzeugt werden müssen.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Select all and the filter delete use @Mandant, while the single-row statements use
            // @BankMandant; the parameter arrays must use the matching names.
            _SqlSelectAlle = "SELECT * FROM dbo.bank WHERE bank_mandant = @Mandant";
            // A single bank row is identified by the triple mandant, key bank and bank number.
            _SqlSelectEinen = "SELECT * FROM dbo.bank WHERE bank_mandant = @BankMandant   AND bank_key_bank = @BankKeyBank   AND bank_bank = @BankBank";
            _SqlDelete = "DELETE FROM dbo.bank WHERE bank_mandant = @BankMandant   AND bank_key_bank = @BankKeyBank   AND bank_bank = @BankBank";
            // The key columns appear only in the WHERE clause, so an update cannot move a row to
            // another key.
            _SqlUpdate = " UPDATE dbo.bank    SET bank_bez = @BankBez,        bank_blz = @BankBlz,        bank_konto = @BankKonto,        bank_fibukto = @BankFibukto,        bank_memo = @BankMemo,        bank_scheck = @BankScheck,        bank_ueberweis = @BankUeberweis,        bank_IBank = @BankIBank,        bank_editor = @BankEditor,        bank_editdat = @BankEditdat,        bank_typ = @BankTyp,        bank_DelEditor = @BankDelEditor,        bank_DelDat = @BankDelDat,        bank_iban = @BankIban,        bank_swift_bic = @BankSwiftBic,        bank_kreditkarten_inhaber = @BankKreditkartenInhaber,        bank_kreditkarten_nummer = @BankKreditkartenNummer,        bank_kreditkarten_gueltig_bis = @BankKreditkartenGueltigBis WHERE bank_mandant = @BankMandant   AND bank_key_bank = @BankKeyBank   AND bank_bank = @BankBank";
            // Every column is inserted, so the insert parameter array must supply all twenty-one
            // placeholders.
            _SqlInsert = "INSERT dbo.bank (bank_mandant, bank_key_bank, bank_bank, bank_bez,   bank_blz, bank_konto, bank_fibukto, bank_memo,   bank_scheck, bank_ueberweis, bank_IBank, bank_editor,   bank_editdat, bank_typ, bank_DelEditor, bank_DelDat,   bank_iban, bank_swift_bic, bank_kreditkarten_inhaber, bank_kreditkarten_nummer,   bank_kreditkarten_gueltig_bis) VALUES (@BankMandant, @BankKeyBank, @BankBank, @BankBez,   @BankBlz, @BankKonto, @BankFibukto, @BankMemo,   @BankScheck, @BankUeberweis, @BankIBank, @BankEditor,   @BankEditdat, @BankTyp, @BankDelEditor, @BankDelDat,   @BankIban, @BankSwiftBic, @BankKreditkartenInhaber, @BankKreditkartenNummer,   @BankKreditkartenGueltigBis)";
            // This removes every bank row of the mandant, not just one element.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.bank WHERE bank_mandant = @Mandant";
        }

        /// <summary>
        /// Die Schlüssel-Felder müssen korrekt gefüllt sein. Diese Methode wirft eine Exception, wenn die Schlüsselfelder nicht ok sind.
        /// </summary>
        /// <param name="element">mögliche Schlüsselfelder des konkreten Elements</param>
        protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Bank element)
        {
            // Only the mandant is checked; a value of 0 is rejected, while key bank and bank
            // number are not validated here.
            if (element.bank_mandant <= 0) {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Es wird ein Datenbankelement vom Typ dieses Mappers aus den Werten des übergebenen Datensatzes erzeugt und
        /// zurück gebeben.
        /// </summary>
        /// <param name="datensatz">
        /// Der Datensatz mit den Datenbankinhalten, anhand derer ein neues Objekt des Mappertyps erstellt wird.
        /// </param>
        /// <returns>Ein neues Datenbankobjekt.</returns>
        public override GlobaleDefinitionen.Bank ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            GlobaleDefinitionen.Bank element = new GlobaleDefinitionen.Bank();
            // The column types read here fix the value types of the properties, for example
            // bank_mandant as byte and bank_editor as short.
            element.bank_mandant = _ErmittleWert<byte>(datensatz, "bank_mandant");
            element.bank_key_bank = _ErmittleWert<int>(datensatz, "bank_key_bank");
            element.bank_bank = _ErmittleWert<int>(datensatz, "bank_bank");
            element.bank_bez = _ErmittleWert<string>(datensatz, "bank_bez");
            element.bank_blz = _ErmittleWert<string>(datensatz, "bank_blz");
            // Account number, IBAN and BIC are taken as stored, that is still encrypted;
            // decryption happens only in _AktualisiereDatenobjektAus.
            element.bank_konto = _ErmittleWert<string>(datensatz, "bank_konto");
            element.bank_fibukto = _ErmittleWert<string>(datensatz, "bank_fibukto");
            element.bank_memo = _ErmittleWert<string>(datensatz, "bank_memo");
            element.bank_scheck = _ErmittleWert<bool?>(datensatz, "bank_scheck");
            element.bank_ueberweis = _ErmittleWert<bool?>(datensatz, "bank_ueberweis");
            // The column is named bank_IBank, while the property is spelled bank_ibank.
            element.bank_ibank = _ErmittleWert<string>(datensatz, "bank_IBank");
            element.bank_editor = _ErmittleWert<short>(datensatz, "bank_editor");
            element.bank_editdat = _ErmittleWert<DateTime>(datensatz, "bank_editdat");
            element.bank_typ = _ErmittleWert<byte>(datensatz, "bank_typ");
            element.bank_deleditor = _ErmittleWert<short?>(datensatz, "bank_DelEditor");
            element.bank_deldat = _ErmittleWert<DateTime?>(datensatz, "bank_DelDat");
            element.bank_iban = _ErmittleWert<string>(datensatz, "bank_iban");
            element.bank_swift_bic = _ErmittleWert<string>(datensatz, "bank_swift_bic");
            element.bank_kreditkarten_inhaber = _ErmittleWert<string>(datensatz, "bank_kreditkarten_inhaber");
            element.bank_kreditkarten_nummer = _ErmittleWert<string>(datensatz, "bank_kreditkarten_nummer");
            element.bank_kreditkarten_gueltig_bis = _ErmittleWert<DateTime?>(datensatz, "bank_kreditkarten_gueltig_bis");
            // The new object is marked as current, matching what the database holds.
            element.Status = ElementStatus.Aktuell;

            return element;
        }

        /// <summary>
        /// Ein Array mit Parametern, die zur Speicherung (Einfügen oder Ändern) benötigt werden, wird erstellt
        /// und zurück gegeben.
        /// </summary>
        /// <param name="element">Das Element, anhand dessen die Parameterliste erstellt wird.</param>
        /// <returns>Das Array mit Parametern für die Speicherung.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Bank element)
        {
            // Each name here must equal a placeholder in _SqlInsert and _SqlUpdate, and the array
            // must cover every one of them, or the command fails.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@BankMandant", element.bank_mandant), 
                Abfragen.ErzeugeParameter("@BankKeyBank", element.bank_key_bank), 
                Abfragen.ErzeugeParameter("@BankBank", element.bank_bank), 
                Abfragen.ErzeugeParameter("@BankBez", element.bank_bez), 
                Abfragen.ErzeugeParameter("@BankBlz", element.bank_blz), 
                Abfragen.ErzeugeParameter("@BankKonto", element.bank_konto), 
                Abfragen.ErzeugeParameter("@BankFibukto", element.bank_fibukto), 
                Abfragen.ErzeugeParameter("@BankMemo", element.bank_memo), 
                Abfragen.ErzeugeParameter("@BankScheck", element.bank_scheck), 
                Abfragen.ErzeugeParameter("@BankUeberweis", element.bank_ueberweis), 
                Abfragen.ErzeugeParameter("@BankIBank", element.bank_ibank), 
                Abfragen.ErzeugeParameter("@BankEditor", element.bank_editor), 
                Abfragen.ErzeugeParameter("@BankEditdat", element.bank_editdat), 
                Abfragen.ErzeugeParameter("@BankTyp", element.bank_typ), 
                Abfragen.ErzeugeParameter("@BankDelEditor", element.bank_deleditor), 
                Abfragen.ErzeugeParameter("@BankDelDat", element.bank_deldat), 
                Abfragen.ErzeugeParameter("@BankIban", element.bank_iban), 
                Abfragen.ErzeugeParameter("@BankSwiftBic", element.bank_swift_bic), 
                Abfragen.ErzeugeParameter("@BankKreditkartenInhaber", element.bank_kreditkarten_inhaber), 
                Abfragen.ErzeugeParameter("@BankKreditkartenNummer", element.bank_kreditkarten_nummer), 
                Abfragen.ErzeugeParameter("@BankKreditkartenGueltigBis", element.bank_kreditkarten_gueltig_bis)
            };
        }

        /// <summary>
        /// Liste der Parameter erstellen und zurück geben
        /// </summary>
        /// <param name="element">Element, dessen Parameter erstellt werden soll</param>
        /// <returns>Parameter für den SQL-Befehl</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Bank element)
        {
            // These three parameters match the WHERE clause of _SqlDelete and _SqlSelectEinen.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@BankMandant", element.bank_mandant), 
                Abfragen.ErzeugeParameter("@BankKeyBank", element.bank_key_bank), 
                Abfragen.ErzeugeParameter("@BankBank", element.bank_bank)
            };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Bank element)
        {
            // A new BankPruefung checks the element and its result replaces the previous error
            // messages instead of adding to them.
            AktuelleFehlermeldungen = new BankPruefung().Pruefe(element);
        }
        #endregion Public Methodes
    }
}

/*
 * Reads and writes mail account rows of the table dbo.mkto for one Mandant and keeps the sensitive
 * columns encrypted in the database while callers work with plain text. The same crypto provider
 * encrypts login, address, client id, copy address, token and password in place before saving,
 * then decrypts them again afterwards. _AktualisiereDatenobjektAus decrypts the same fields except
 * the password. The password stays encrypted in mkto_passwort, and only the "Mit…Kennwort" methods
 * put its plain text into mkto_passwort_entschluesselt. HoleNeuesKennzeichen uses its own SQL to
 * propose the next free numeric account identifier.
 */
namespace ElvoNex.Datenzugriff
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Linq;
    using GlobaleDefinitionen;
    using GlobaleDefinitionen.Extensions;
    using Implementationen.Verschluesselung;

    /// <summary>
    /// Klasse für den Datenbank-Zugriff auf die Tabelle mkto.
    /// </summary>
    public class MktoMapper : DatenMapper<Mkto>, IMktoMapper
    {
        /// <summary>
        /// Holds the SQL text set in _DefiniereZusaetzlicheSqlStatements; HoleNeuesKennzeichen is
        /// its only user here.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;
        /// <summary>
        /// Every Encrypt and Decrypt in this class goes through this one provider, so values
        /// written by one instance can only be read back by a provider that decrypts the same way.
        /// </summary>
        private readonly ICryptoProvider _ElvoNexCryptoProvider;

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse MktoMapper.
        /// </summary>
        public MktoMapper() : this(new ElvoNexCryptoProvider())
        { }

        /// <summary>
        /// Sets only the crypto provider; the base part is built by its parameterless constructor,
        /// so no IDbZugriff is passed on from here.
        /// </summary>
        public MktoMapper(ICryptoProvider cryptoProvider)
        {
            _ElvoNexCryptoProvider = cryptoProvider;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse MktoMapper.
        /// </summary>
        /// <param name="dbZugriff">
        /// DB-Zugriff für Mapper
        /// </param>
        public MktoMapper(IDbZugriff dbZugriff) : this(dbZugriff, new ElvoNexCryptoProvider())
        { }

        /// <summary>
        /// Passes the database access to the base mapper and keeps the given provider for all field
        /// encryption.
        /// </summary>
        public MktoMapper(IDbZugriff dbZugriff, ICryptoProvider elvoNexCryptoProvider) : base(dbZugriff)
        {
            _ElvoNexCryptoProvider = elvoNexCryptoProvider;
        }

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT mkto_mandant " +
                "FROM dbo.mkto " +
                "WHERE mkto_mandant = @Mandant";

            // Finds the lowest purely numeric mkto_mkto below 999999 whose successor (value plus
            // one, as text) does not exist for the same Mandant, i.e. the number just before the
            // first gap. Example: "1", "2", "3", "5" gives 3, because "4" is missing. Rows
            // containing letters are dropped by PATINDEX = 0, which also makes the OR reduce to
            // the < 999999 test. ISNULL turns "no qualifying row" into 0.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, mkto_mkto)), 0)     
  FROM dbo.mkto
 WHERE mkto_mandant = @MktoMandant     
   AND PATINDEX('%[A-Za-z]%', mkto_mkto) = 0  
   AND (PATINDEX('%[A-Za-z]%', mkto_mkto) > 0 OR CONVERT(INT, mkto.mkto_mkto) < 999999)
   AND NOT EXISTS(SELECT mkto_mandant FROM dbo.mkto A WHERE A.mkto_mandant = mkto.mkto_mandant AND A.mkto_mkto = CONVERT(VARCHAR(6), CONVERT(INT, mkto.mkto_mkto) + 1))";
        }

        /// <summary>
        /// Ermittelt die Emailkontodaten anhand des Keys von Mkto.
        /// </summary>
        /// <param name="parameter">Serverparameter.</param>
        /// <param name="keyMkto">Key von Mkto.</param>
        /// <returns>Emailkontodaten.</returns>
        public Mkto HoleEmailKontodatenFuer(ServerParameter parameter, int keyMkto)
        {
            // Both single-account getters share this query by Mandant and key, and differ only in
            // whether the password is decrypted.
            var liste = _HoleEmailKontodatenFuer(parameter, keyMkto);

            // A missing or empty result yields null instead of an exception, so callers must check
            // for null.
            if (liste == null || !liste.Any())
            {
                return null;
            }

            // If several rows come back, only the first one is used.
            return liste.FirstOrDefault();
        }

        /// <summary>
        /// Ermittelt die Emailkontodaten anhand des Keys von Mkto mit entschlüsseltem Kennwort.
        /// Sollte ein Verbindungsaufbau erfolgen, benutzen Sie diese Funktion.
        /// </summary>
        /// <param name="parameter">Serverparameter.</param>
        /// <param name="keyMkto">Key von Mkto.</param>
        /// <returns>Emailkontodaten.</returns>
        public Mkto HoleEmailKontodatenMitEntschluesseltemKennwortFuer(ServerParameter parameter, int keyMkto)
        {
            // Used where a real connection needs the plain password.
            var liste = _HoleEmailKontodatenFuer(parameter, keyMkto);

            if (liste == null || !liste.Any())
            {
                return null;
            }

            // Only adds the plain password in mkto_passwort_entschluesselt; mkto_passwort itself
            // keeps the encrypted value.
            return _EntschluesseleVerschluesselteFelderIn(liste.FirstOrDefault());
        }

        public override void Speichere(ServerParameter serverParameter, Mkto element)
        {
            // Encrypts the element in place before the base save, so the stored columns hold
            // cipher text.
            _VerschlueselleFelderIn(element);

            base.Speichere(serverParameter, element);

            // Decrypts the same fields again so the caller's object is plain text after saving. If
            // base.Speichere throws, this step is skipped and the element stays encrypted.
            _EntschluesseleVerschluesselteFelder(element);
        }

        public override void SpeichereListe(ServerParameter serverParameter, IList<Mkto> elemente)
        {
            // All elements are encrypted before any of them is written, and all are decrypted
            // again only after the whole list was saved.
            elemente.Each(_VerschlueselleFelderIn);

            base.SpeichereListe(serverParameter, elemente);

            elemente.Each(element => _EntschluesseleVerschluesselteFelder(element));
        }

        /// <summary>
        /// Returns the next free identifier as text: the number found by _SqlSelectMaxKennzeichen
        /// plus one, or "1" when the Mandant has no numeric identifiers.
        /// </summary>
        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            IDataParameter[] parameterListe = new[]
            {
                Abfragen.ErzeugeParameter("@MktoMandant", serverParameter.Mandant )
            };

            // The scalar is unboxed directly as int, which matches the CONVERT(INT, …) and
            // ISNULL(…, 0) in the statement.
            var kennzeichen = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameterListe);
            kennzeichen++;

            // Invariant culture keeps the digits free of culture-specific formatting, so "4" is
            // stored and compared in the same form that the SQL builds with CONVERT(VARCHAR(6),
            // …).
            return kennzeichen.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Runs MktoPruefung on the element and keeps the result as the current error messages.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Mkto element)
        {
            AktuelleFehlermeldungen = (new MktoPruefung()).Pruefe(element);

            if (element.Status == ElementStatus.Neu)
            {
                // For new elements the key is also stored as text in EingefuegterSchluessel.
                AktuelleFehlermeldungen.EingefuegterSchluessel = element.mkto_key_mkto.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Ignores the data record and only decrypts fields already filled on the element.
        /// </summary>
        protected override Mkto _AktualisiereDatenobjektAus(IDataRecord datensatz, Mkto element)
        {
            return _EntschluesseleVerschluesselteFelder(element);
        }

        /// <summary>
        /// Decrypts login, address, client id, copy address and token in place; the password column
        /// is left encrypted on purpose of this method's scope.
        /// </summary>
        private Mkto _EntschluesseleVerschluesselteFelder(Mkto element)
        {
            element.mkto_login = _ElvoNexCryptoProvider.Decrypt(element.mkto_login);
            element.mkto_adresse = _ElvoNexCryptoProvider.Decrypt(element.mkto_adresse);
            element.mkto_client_id = _ElvoNexCryptoProvider.Decrypt(element.mkto_client_id);
            element.mkto_kopie_adresse = _ElvoNexCryptoProvider.Decrypt(element.mkto_kopie_adresse);
            element.mkto_token = _ElvoNexCryptoProvider.Decrypt(element.mkto_token);
            return element;
        }

        /// <summary>
        /// Decrypts only the password and writes it to the separate plain field, leaving
        /// mkto_passwort unchanged.
        /// </summary>
        private Mkto _EntschluesseleVerschluesselteFelderIn(Mkto element)
        {

            element.mkto_passwort_entschluesselt = _ElvoNexCryptoProvider.Decrypt(element.mkto_passwort);

            return element;
        }

        /// <summary>
        /// Login and address are always encrypted; client id, copy address and token only when they
        /// hold text. The password is re-encrypted only when a plain password was set. Otherwise
        /// the existing cipher in mkto_passwort is saved unchanged, so editing an account without
        /// entering a password keeps the old one.
        /// </summary>
        private void _VerschlueselleFelderIn(Mkto element)
        {
            element.mkto_login = _ElvoNexCryptoProvider.Encrypt(element.mkto_login);
            element.mkto_adresse = _ElvoNexCryptoProvider.Encrypt(element.mkto_adresse);
            if (!string.IsNullOrEmpty(element.mkto_client_id))
            {
                element.mkto_client_id = _ElvoNexCryptoProvider.Encrypt(element.mkto_client_id);
            }

            // A null client id is stored as an empty string instead of null.
            if (element.mkto_client_id == null)
            {
                element.mkto_client_id = string.Empty;
            }

            if (!string.IsNullOrEmpty(element.mkto_passwort_entschluesselt))
            {
                element.mkto_passwort = _ElvoNexCryptoProvider.Encrypt(element.mkto_passwort_entschluesselt);
            }

            if (!string.IsNullOrEmpty(element.mkto_kopie_adresse))
            {
                element.mkto_kopie_adresse = _ElvoNexCryptoProvider.Encrypt(element.mkto_kopie_adresse);
            }

            if (!string.IsNullOrEmpty(element.mkto_token))
            {
                element.mkto_token = _ElvoNexCryptoProvider.Encrypt(element.mkto_token);
            }
        }

        private IList<Mkto> _HoleEmailKontodatenFuer(ServerParameter parameter, int keyMkto)
        {
            IDataParameter[] parameterListe = new[]
            {
                Abfragen.ErzeugeParameter("@MktoMandant", parameter.Mandant),
                Abfragen.ErzeugeParameter("@MktoKeyMkto", keyMkto)
            };

            return _FuehreSqlStatementAus(parameter, parameterListe, _SqlSelectEinen);
        }

        /// <summary>
        /// Selects the Mandant's accounts whose connection type equals the Smtp value, compared as
        /// a byte like the column is read.
        /// </summary>
        public ObservableCollection<Mkto> HoleAlleMailkontenFuerSmtpVersandOhneEntschluesseltemPasswort(ServerParameter serverParameter)
        {
            List<Filterkriterium> filter = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Und,
                                                    Operator.Gleich,
                                                    "mkto_mailserververbindungsart",
                                                    (byte)MkTo_Mailserververbindungsart.Smtp)
            };

            return HoleAlleFuerFilter(serverParameter, filter);
        }

        public System.Collections.ObjectModel.ObservableCollection<GlobaleDefinitionen.Mkto> HoleAlleMailkontenFuerSmtpVersandMitEntschluesseltemPasswort(ServerParameter serverParameter)
        {
            // Reuses the SMTP filter and then decrypts the password of each returned account.
            var liste = HoleAlleMailkontenFuerSmtpVersandOhneEntschluesseltemPasswort(serverParameter);

            return _EntschluesselePasswortUndToken(liste);
        }

        /// <summary>
        /// Combines two AND conditions: the exact format text and a SelectIn on the connection
        /// type, whose values are joined into a comma-separated list of the Imap and GoogleGmail
        /// byte values.
        /// </summary>
        public ObservableCollection<Mkto> HoleAlleMailkontenFuerMailAbrufOhneEntschluesseltemPasswort(ServerParameter serverParameter, string mailAbrufFormat)
        {
            List<Filterkriterium> filter = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Und,
                                                    Operator.Gleich,
                                                    "mkto_format",
                                                    mailAbrufFormat),
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Und,
                                                    Operator.SelectIn,
                                                    "mkto_mailserververbindungsart",
                                                    string.Join<byte>(",", new[] { (byte)MkTo_Mailserververbindungsart.Imap, (byte)MkTo_Mailserververbindungsart.GoogleGmail }))
            };

            return HoleAlleFuerFilter(serverParameter, filter);
        }

        public System.Collections.ObjectModel.ObservableCollection<GlobaleDefinitionen.Mkto> HoleAlleMailkontenFuerMailAbrufMitEntschluesseltemPasswort(ServerParameter serverParameter, string mailAbrufFormat)
        {
            // Same filter as the "Ohne" variant, followed by decrypting each password.
            var liste = HoleAlleMailkontenFuerMailAbrufOhneEntschluesseltemPasswort(serverParameter, mailAbrufFormat);

            return _EntschluesselePasswortUndToken(liste);
        }

        /// <summary>
        /// Decrypts in place and returns the same collection instance, not a copy.
        /// </summary>
        private ObservableCollection<Mkto> _EntschluesselePasswortUndToken(ObservableCollection<Mkto> liste)
        {
            liste.Each(_EntschluesselePasswortUndToken);

            return liste;
        }

        /// <summary>
        /// Sets only mkto_passwort_entschluesselt from the encrypted mkto_passwort.
        /// </summary>
        private void _EntschluesselePasswortUndToken(Mkto element)
        {
            element.mkto_passwort_entschluesselt = _ElvoNexCryptoProvider.Decrypt(element.mkto_passwort);
        }

        /// <summary>
        /// The @-names in these statements must match the parameter lists built below; UPDATE
        /// changes neither Mandant nor key, and INSERT takes the key from the element.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.mkto WHERE mkto_mandant = @Mandant";

            _SqlSelectEinen = @"SELECT * 
  FROM dbo.mkto
 WHERE mkto_mandant = @MktoMandant 
   AND mkto_key_mkto = @MktoKeyMkto";

            _SqlDelete = @"DELETE FROM dbo.mkto
 WHERE mkto_mandant = @MktoMandant 
   AND mkto_key_mkto = @MktoKeyMkto";

            _SqlUpdate = @" UPDATE dbo.mkto
    SET mkto_mkto = @MktoMkto,
        mkto_bez = @MktoBez,
        mkto_name = @MktoName,
        mkto_adresse = @MktoAdresse,
        mkto_server = @MktoServer,
        mkto_port = @MktoPort,
        mkto_login = @MktoLogin,
        mkto_passwort = @MktoPasswort,
        mkto_client_id = @MktoClientId,
        mkto_ssl_tls = @MktoSslTls,
        mkto_mailserververbindungsart = @MktoMailserververbindungsart,
        mkto_loeschen = @MktoLoeschen,
        mkto_format = @MktoFormat,
        mkto_editor = @MktoEditor,
        mkto_editdat = @MktoEditdat,
        mkto_kopie_adresse = @MktoKopieAdresse,
        mkto_token = @MktoToken,
        mkto_token_ablaufdatum = @MktoTokenAblaufdatum,
        mkto_session_max_email = @MktoSessionMaxEmail
 WHERE mkto_mandant = @MktoMandant 
   AND mkto_key_mkto = @MktoKeyMkto";

            _SqlInsert = @"INSERT dbo.mkto (mkto_mandant, mkto_key_mkto, mkto_mkto, mkto_bez,
  mkto_name, mkto_adresse, mkto_server, mkto_port,
  mkto_login, mkto_passwort, mkto_client_id, mkto_ssl_tls,
  mkto_mailserververbindungsart, mkto_loeschen, mkto_format, mkto_editor,
  mkto_editdat, mkto_kopie_adresse, mkto_token,
  mkto_token_ablaufdatum, mkto_session_max_email)
VALUES (@MktoMandant, @MktoKeyMkto, @MktoMkto, @MktoBez,
  @MktoName, @MktoAdresse, @MktoServer, @MktoPort,
  @MktoLogin, @MktoPasswort, @MktoClientId, @MktoSslTls,
  @MktoMailserververbindungsart, @MktoLoeschen, @MktoFormat, @MktoEditor,
  @MktoEditdat, @MktoKopieAdresse, @MktoToken,
  @MktoTokenAblaufdatum, @MktoSessionMaxEmail)";

            // Removes every account of the Mandant, regardless of key.
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.mkto WHERE mkto_mandant = @Mandant";
        }

        /// <summary>
        /// Since mkto_mandant is read as a byte, this rejects only Mandant 0 before any key-based
        /// statement runs.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Mkto element)
        {
            if (element.mkto_mandant <= 0)
            {
                throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Erzeugt ein mit den Werten des übergebenen IDataRecords
        /// gefülltes Mkto-Element
        /// </summary>
        /// <param name="datensatz">IDataRecord mit Daten.</param>
        /// <returns>Datenobjekt</returns>
        public override Mkto ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Copies each column into the element by name, with the type used for that column.
            Mkto element = new Mkto();

            element.mkto_mandant = _ErmittleWert<byte>(datensatz, "mkto_mandant");
            element.mkto_key_mkto = _ErmittleWert<int>(datensatz, "mkto_key_mkto");
            element.mkto_mkto = _ErmittleWert<string>(datensatz, "mkto_mkto");
            element.mkto_bez = _ErmittleWert<string>(datensatz, "mkto_bez");
            element.mkto_name = _ErmittleWert<string>(datensatz, "mkto_name");
            element.mkto_adresse = _ErmittleWert<string>(datensatz, "mkto_adresse");
            element.mkto_server = _ErmittleWert<string>(datensatz, "mkto_server");
            element.mkto_port = _ErmittleWert<int>(datensatz, "mkto_port");
            element.mkto_login = _ErmittleWert<string>(datensatz, "mkto_login");
            element.mkto_passwort = _ErmittleWert<string>(datensatz, "mkto_passwort");
            element.mkto_client_id = _ErmittleWert<string>(datensatz, "mkto_client_id");
            element.mkto_ssl_tls = _ErmittleWert<byte>(datensatz, "mkto_ssl_tls");
            element.mkto_mailserververbindungsart = _ErmittleWert<byte>(datensatz, "mkto_mailserververbindungsart");
            element.mkto_loeschen = _ErmittleWert<bool>(datensatz, "mkto_loeschen");
            element.mkto_format = _ErmittleWert<string>(datensatz, "mkto_format");
            element.mkto_editor = _ErmittleWert<short>(datensatz, "mkto_editor");
            element.mkto_editdat = _ErmittleWert<System.DateTime>(datensatz, "mkto_editdat");
            element.mkto_empfaenger = _ErmittleWert<string>(datensatz, "mkto_empfaenger");
            element.mkto_kopie_adresse = _ErmittleWert<string>(datensatz, "mkto_kopie_adresse");
            element.mkto_token = _ErmittleWert<string>(datensatz, "mkto_token");
            // The token expiry date is read as nullable, so a NULL in the database stays null.
            element.mkto_token_ablaufdatum = _ErmittleWert<System.DateTime?>(datensatz, "mkto_token_ablaufdatum");
            element.mkto_session_max_email = _ErmittleWert<int>(datensatz, "mkto_session_max_email");

            // Marks the freshly read element as unchanged.
            element.Status = ElementStatus.Original;
            return element;
        }

        /// <summary>
        /// Builds the 21 parameters used by both INSERT and UPDATE, taking the values as they stand
        /// on the element at call time.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Mkto element)
        {
            IDataParameter[] parameterListe = {
                                                  Abfragen.ErzeugeParameter("@MktoMandant", element.mkto_mandant),
                                                  Abfragen.ErzeugeParameter("@MktoKeyMkto", element.mkto_key_mkto),
                                                  Abfragen.ErzeugeParameter("@MktoMkto", element.mkto_mkto),
                                                  Abfragen.ErzeugeParameter("@MktoBez", element.mkto_bez),
                                                  Abfragen.ErzeugeParameter("@MktoName", element.mkto_name),
                                                  Abfragen.ErzeugeParameter("@MktoAdresse", element.mkto_adresse),
                                                  Abfragen.ErzeugeParameter("@MktoServer", element.mkto_server),
                                                  Abfragen.ErzeugeParameter("@MktoPort", element.mkto_port),
                                                  Abfragen.ErzeugeParameter("@MktoLogin", element.mkto_login),
                                                  Abfragen.ErzeugeParameter("@MktoPasswort", element.mkto_passwort),
                                                  Abfragen.ErzeugeParameter("@MktoClientId", element.mkto_client_id),
                                                  Abfragen.ErzeugeParameter("@MktoSslTls", element.mkto_ssl_tls),
                                                  Abfragen.ErzeugeParameter("@MktoMailserververbindungsart", element.mkto_mailserververbindungsart),
                                                  Abfragen.ErzeugeParameter("@MktoLoeschen", element.mkto_loeschen),
                                                  Abfragen.ErzeugeParameter("@MktoFormat", element.mkto_format),
                                                  Abfragen.ErzeugeParameter("@MktoEditor", element.mkto_editor),
                                                  Abfragen.ErzeugeParameter("@MktoEditdat", element.mkto_editdat),
                                                  Abfragen.ErzeugeParameter("@MktoKopieAdresse", element.mkto_kopie_adresse),
                                                  Abfragen.ErzeugeParameter("@MktoToken", element.mkto_token),
                                                  Abfragen.ErzeugeParameter("@MktoTokenAblaufdatum", element.mkto_token_ablaufdatum),
                                                  Abfragen.ErzeugeParameter("@MktoSessionMaxEmail", element.mkto_session_max_email)
                                              };
            return parameterListe;
        }

        /// <summary>
        /// Only Mandant and key are needed for _SqlDelete.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Mkto element)
        {
            IDataParameter[] parameterListe = {
                                                  Abfragen.ErzeugeParameter("@MktoMandant", element.mkto_mandant),
                                                  Abfragen.ErzeugeParameter("@MktoKeyMkto", element.mkto_key_mkto)
                                              };
            return parameterListe;
        }
    }
}

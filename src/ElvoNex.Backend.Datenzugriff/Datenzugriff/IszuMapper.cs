/*
 * Maps rows of dbo.iszu to Iszu objects and back, keeping iszu_benutzer and iszu_passwort
 * encrypted in the table and decrypted on the object. ErzeugeDatenObjektAus copies the stored
 * values as read, and _AktualisiereDatenobjektAus decrypts the two credential fields on such an
 * object. _ErstelleParameterListeFuerSpeicherung encrypts them again, with the same
 * ICryptoProvider.
 */
using System.Data;
using Implementationen.Verschluesselung;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class IszuMapper : DatenMapper<Iszu>, IIszuMapper
    {
        /// <summary>
        /// Used both to encrypt the credentials for saving and to decrypt them after loading.
        /// </summary>
        private readonly ICryptoProvider _ElvoNexCryptoProvider;

        public IszuMapper()
            : this(new ElvoNexCryptoProvider())
        {
        }

        /// <summary>
        /// Takes no IDbZugriff, so the base class is built through its parameterless constructor.
        /// </summary>
        public IszuMapper(ICryptoProvider cryptoProvider)
        {
            _ElvoNexCryptoProvider = cryptoProvider;
        }

        public IszuMapper(IDbZugriff dbZugriff)
            : this(dbZugriff, new ElvoNexCryptoProvider())
        {
        }

        /// <summary>
        /// Passes the database access to DatenMapper and keeps the provider for the credential
        /// fields.
        /// </summary>
        public IszuMapper(IDbZugriff dbZugriff, ICryptoProvider elvoNexCryptoProvider)
            : base(dbZugriff)
        {
            _ElvoNexCryptoProvider = elvoNexCryptoProvider;
        }

        /// <summary>
        /// Works on the values already stored on element rather than on datensatz, replacing the
        /// encrypted user name and password with their plain text.
        /// </summary>
        protected override Iszu _AktualisiereDatenobjektAus(IDataRecord datensatz, Iszu element)
        {
            element.iszu_benutzer = _ElvoNexCryptoProvider.Decrypt(element.iszu_benutzer);
            element.iszu_passwort = _ElvoNexCryptoProvider.Decrypt(element.iszu_passwort);
            return element;
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.iszu ";

            _SqlSelectEinen = @"SELECT * FROM dbo.iszu WHERE iszu_id = @IszuId";

            _SqlDelete = @"DELETE FROM dbo.iszu WHERE iszu_id = @IszuId";

            // Sets every column but iszu_id, which only selects the row; the update shares its
            // parameter list with the insert.
            _SqlUpdate = @" UPDATE dbo.iszu
   SET iszu_benutzer = @IszuBenutzer,
       iszu_passwort = @IszuPasswort,
       iszu_url1 = @IszuUrl1,
       iszu_url2 = @IszuUrl2,
       iszu_url3 = @IszuUrl3
 WHERE iszu_id = @IszuId";

            _SqlInsert = @"INSERT dbo.iszu (iszu_id, 
iszu_benutzer, iszu_passwort, iszu_url1, 
  iszu_url2, iszu_url3)
VALUES (@IszuId, @IszuBenutzer, @IszuPasswort, @IszuUrl1, 
  @IszuUrl2, @IszuUrl3)";

            _SqlDeleteFuerFilter = "DELETE FROM dbo.iszu ";
        }

        protected override void _PruefeSchluesselFelder(Iszu element)
        {
        }

        public override Iszu ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var iszu = new Iszu();
            // iszu_id is read as byte, the same value that @IszuId carries in the select, update
            // and delete statements.
            iszu.iszu_id = _ErmittleWert<byte>(datensatz, "iszu_id");
            iszu.iszu_benutzer = _ErmittleWert<string>(datensatz, "iszu_benutzer");
            iszu.iszu_passwort = _ErmittleWert<string>(datensatz, "iszu_passwort");
            iszu.iszu_url1 = _ErmittleWert<string>(datensatz, "iszu_url1");
            iszu.iszu_url2 = _ErmittleWert<string>(datensatz, "iszu_url2");
            iszu.iszu_url3 = _ErmittleWert<string>(datensatz, "iszu_url3");
            // Marks the object as loaded from the table.
            iszu.Status = ElementStatus.Vorhanden;
            return iszu;
        }

        /// <summary>
        /// Insert and update both use this list; the credentials are encrypted only in the
        /// parameters, so the object itself keeps the plain text.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Iszu element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@IszuId", element.iszu_id),
                Abfragen.ErzeugeParameter("@IszuBenutzer", _ElvoNexCryptoProvider.Encrypt(element.iszu_benutzer)),
                Abfragen.ErzeugeParameter("@IszuPasswort", _ElvoNexCryptoProvider.Encrypt(element.iszu_passwort)),
                Abfragen.ErzeugeParameter("@IszuUrl1", element.iszu_url1),
                Abfragen.ErzeugeParameter("@IszuUrl2", element.iszu_url2),
                Abfragen.ErzeugeParameter("@IszuUrl3", element.iszu_url3),
            };
        }

        /// <summary>
        /// Deletion needs only the key.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Iszu element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@IszuId", element.iszu_id)
            };
        }

        /// <summary>
        /// Replaces AktuelleFehlermeldungen with the messages IszuPruefung returns for this
        /// element.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Iszu element)
        {
            var iszuPruefung = new IszuPruefung();
            AktuelleFehlermeldungen = iszuPruefung.Pruefe(element);
        }
    }
}

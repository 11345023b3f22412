/*
 * Maps Kdap contact rows like KdapMapper but keeps name, position, mail and telephone encrypted in
 * the database. It reuses the base SQL templates, putting SQL Server DECRYPTBYKEY casts for those
 * four columns into the selects and ENCRYPTBYKEY calls around their parameters into insert and
 * update. It also swaps in a list processing that is handed the key open and close statements from
 * EncryptionMapperHelper.
 */
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;
using System;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class KdapEncMapper : KdapMapper
    {
        #region Platzhalter 
        /// <summary>
        /// The select templates alias each cast back to the plain column name, so the inherited
        /// ErzeugeDatenObjektAus reads the decrypted values unchanged. The nvarchar lengths match
        /// the parameter sizes used when saving.
        /// </summary>
        private const string _PlatzhalterKdapName = "CAST(DECRYPTBYKEY(kdap_name) AS nvarchar(120))";
        private const string _PlatzhalterKdapPosition = "CAST(DECRYPTBYKEY(kdap_position) AS nvarchar(50))";
        private const string _PlatzhalterKdapMail = "CAST(DECRYPTBYKEY(kdap_mail) AS nvarchar(80))";
        private const string _PlatzhalterKdapTelefon = "CAST(DECRYPTBYKEY(kdap_telefon) AS nvarchar(16))";

        #endregion

        #region Parameterplatzhalter 
        private const string _PlatzhalterParameterKdapName = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @KdapName)";
        private const string _PlatzhalterParameterKdapPosition = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @KdapPosition)";
        private const string _PlatzhalterParameterKdapMail = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @KdapMail)";
        private const string _PlatzhalterParameterKdapTelefon = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @KdapTelefon)";
        #endregion


        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The base call runs first so the delete statements it defines stay in place. The four
            // statements below then overwrite its unencrypted versions.
            base._DefiniereGenerierteSqlStatements();
            _SqlSelectAlle = this._DefiniereSqlSelectAlleStatement(_PlatzhalterKdapName, _PlatzhalterKdapPosition, _PlatzhalterKdapMail, _PlatzhalterKdapTelefon);
            _SqlSelectEinen = this._DefiniereSqlSelectEinenStatement(_PlatzhalterKdapName, _PlatzhalterKdapPosition, _PlatzhalterKdapMail, _PlatzhalterKdapTelefon);
            _SqlUpdate = this._DefiniereSqlUpdateStatement(_PlatzhalterParameterKdapName, _PlatzhalterParameterKdapPosition, _PlatzhalterParameterKdapMail, _PlatzhalterParameterKdapTelefon);
            _SqlInsert = this._DefiniereSqlInsertStatement(_PlatzhalterParameterKdapName, _PlatzhalterParameterKdapPosition, _PlatzhalterParameterKdapMail, _PlatzhalterParameterKdapTelefon);
        }

        public override void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            // This is assigned before the base initialisation, so anything the base builds from
            // this factory while initialising uses the encrypted variant.
            this._ErzeugeListenVerarbeitung = this._ErzeugeVerschluesselteListenVerarbeitung;

            base.InitialisiereMapper(dbZugriff);
        }

        protected override string _PasseStatementAn(string statement)
        {
            // The base adjustment is applied first, and EncryptionMapperHelper then adjusts its
            // output.
            string result = EncryptionMapperHelper.PasseStatementAn(base._PasseStatementAn(statement));
            return result;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kdap element)
        {
            // Text values are sent as DbType.String, that is Unicode, with sizes 120, 50, 80 and
            // 16. These match the nvarchar CASTs that turn the decrypted bytes back into text.
            IDataParameter[] result = new IDataParameter[]
            {
                this.Abfragen.ErzeugeParameter("@KdapMandant", element.kdap_mandant),
                this.Abfragen.ErzeugeParameter("@KdapKeyKund", element.kdap_key_kund),
                this.Abfragen.ErzeugeParameter("@KdapKeyKdap", element.kdap_key_kdap),
                this.Abfragen.ErzeugeStringParameter("@KdapName", element.kdap_name, DbType.String, 120),
                this.Abfragen.ErzeugeStringParameter ("@KdapPosition", element.kdap_position, DbType.String, 50),
                this.Abfragen.ErzeugeStringParameter ("@KdapMail", element.kdap_mail, DbType.String, 80),
                this.Abfragen.ErzeugeStringParameter ("@KdapTelefon", element.kdap_telefon, DbType.String, 16),
                this.Abfragen.ErzeugeParameter("@KdapHauptansprechpartner", element.kdap_hauptansprechpartner),
                this.Abfragen.ErzeugeParameter("@KdapEditor", element.kdap_editor),
                this.Abfragen.ErzeugeParameter("@KdapEditdat", element.kdap_editdat),
                this.Abfragen.ErzeugeParameter("@KdapDeleditor", element.kdap_deleditor),
                this.Abfragen.ErzeugeParameter("@KdapDeldat", element.kdap_deldat),
            };

            return result;
        }
        private IDatenMapperListenVerarbeitung<Kdap> _ErzeugeVerschluesselteListenVerarbeitung()
        {
            DatenEncMapperListenVerarbeitung<Kdap> retval = new DatenEncMapperListenVerarbeitung<Kdap>();
            retval.Abfrage = this.Abfragen;
            // Fetching is delegated to the base-class filter query. The list processing also
            // receives the key open and close statements from EncryptionMapperHelper.
            retval.HoleAlleFuerFilter = base._HoleAlleFuerFilter;
            retval.SqlKeyOpen = EncryptionMapperHelper.SqlKeyOpen;
            retval.SqlKeyClose = EncryptionMapperHelper.SqlKeyClose;
            return retval;
        }
    }
}

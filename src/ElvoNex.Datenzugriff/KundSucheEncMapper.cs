/*
 * Adapts the customer search to the encrypted database by overriding the table and column
 * expressions from which KundSucheMapper builds its statements, so the same select and search
 * statements work on the decrypted values. List processing is built as an encrypted variant with
 * statements to open and close the key, and each statement passes through the encryption helper
 * after the base adjustment.
 */
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Kundensuche der verschlüsselten Datenbank: Kurzbezeichnung, Adressname und Ansprechpartner werden entschlüsselt
    /// gesucht und gelesen, die Adressen stehen in adrek.
    /// </summary>
    public class KundSucheEncMapper : KundSucheMapper
    {
        protected override string _TabelleAdre
        {
            get { return "adrek"; }
        }

        protected override string _SpalteKundKurz
        {
            // DECRYPTBYKEY returns varbinary, so the value is cast back to a character type to be
            // compared with LIKE and read as a string; the three casts use widths of 12, 60 and
            // 120 characters.
            get { return "CAST(DECRYPTBYKEY(kund_kurz) AS CHAR(12))"; }
        }

        protected override string _SpalteAdreName1
        {
            get { return "CAST(DECRYPTBYKEY(adre_name1) AS varchar(60))"; }
        }

        protected override string _SpalteKdapName
        {
            get { return "CAST(DECRYPTBYKEY(kdap_name) AS nvarchar(120))"; }
        }

        public override void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            _ErzeugeListenVerarbeitung = () => new DatenEncMapperListenVerarbeitung<KundSuche>
            {
                Abfrage = Abfragen,
                HoleAlleFuerFilter = _HoleAlleFuerFilter,
                SqlKeyOpen = EncryptionMapperHelper.SqlKeyOpen,
                SqlKeyClose = EncryptionMapperHelper.SqlKeyClose
            };
            base.InitialisiereMapper(dbZugriff);
        }

        protected override string _PasseStatementAn(string statement)
        {
            // The base adjustment, which also fills in the address type condition, runs before the
            // encryption helper.
            return EncryptionMapperHelper.PasseStatementAn(base._PasseStatementAn(statement));
        }
    }
}

namespace ElvoNex.Backend.Basis
{
    /// <summary>
    /// Öffnet den symmetrischen Schlüssel der verschlüsselten Personendaten um ein Statement und schließt ihn danach.
    /// </summary>
    public static class EncryptionMapperHelper
    {
        public const string SqlKeyOpen = "OPEN SYMMETRIC KEY [KEY_FENNEBEX_DSGVO] DECRYPTION BY CERTIFICATE CERT_FENNEBEX_DSGVO; ";

        public const string SqlKeyClose = " CLOSE SYMMETRIC KEY [KEY_FENNEBEX_DSGVO];";

        public static string PasseStatementAn(string statement)
        {
            return SqlKeyOpen + statement + ";" + SqlKeyClose;
        }
    }
}

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Wie ein Mailkonto mit dem Mailserver verbunden ist (Spalte mkto_mailserververbindungsart):
    /// Versand über SMTP oder Abruf über IMAP bzw. Google Gmail.
    /// </summary>
    public enum MkTo_Mailserververbindungsart : byte
    {
        Smtp = 0,
        Imap = 1,
        GoogleGmail = 2
    }
}

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Wie ein Mailkonto mit dem Mailserver verbunden ist (Spalte mkto_mailserververbindungsart).
    /// </summary>
    public enum MailserverVerbindungsArt : byte
    {
        Smtp = 0,
        SmtpPop3 = 1,
        Microsoft365 = 2
    }
}

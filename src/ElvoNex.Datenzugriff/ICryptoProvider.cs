namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Ver- und entschlüsselt Zugangsdaten in der Anwendung, bevor sie gespeichert bzw. nachdem sie gelesen werden.
    /// </summary>
    public interface ICryptoProvider
    {
        string Encrypt(string klartext);

        string Decrypt(string geheimtext);
    }
}

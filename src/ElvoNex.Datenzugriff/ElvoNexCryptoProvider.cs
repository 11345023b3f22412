using ElvoNex.Datenzugriff.Implementationen.Verschluesselung;
using Implementationen.Verschluesselung;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Verschlüsselt mit AES und dem Schlüssel der <see cref="Schluesselverwaltung"/>; null und "" bleiben unverändert.
    /// </summary>
    public class ElvoNexCryptoProvider : ICryptoProvider
    {
        public string Encrypt(string klartext)
        {
            return string.IsNullOrEmpty(klartext) ? klartext : AesTextVerschluesselung.Verschluessele(klartext, Schluesselverwaltung.Schluessel);
        }

        public string Decrypt(string geheimtext)
        {
            return string.IsNullOrEmpty(geheimtext) ? geheimtext : AesTextVerschluesselung.Entschluessele(geheimtext, Schluesselverwaltung.Schluessel);
        }
    }
}

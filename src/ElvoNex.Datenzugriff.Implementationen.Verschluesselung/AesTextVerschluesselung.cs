/*
 * Encrypts and decrypts UTF-8 text with AES in CBC mode under a caller-supplied key. Each
 * encryption uses the random IV of a new Aes instance and puts it in front of the ciphertext.
 * Decryption splits that IV off again. The key must have a valid AES length (16, 24 or 32 bytes),
 * otherwise assigning Key throws.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ElvoNex.Datenzugriff.Implementationen.Verschluesselung
{
    /// <summary>
    /// Verschlüsselt Texte mit AES; das Ergebnis ist Base64 aus Initialisierungsvektor und Geheimtext.
    /// </summary>
    public static class AesTextVerschluesselung
    {
        public static string Verschluessele(string klartext, byte[] schluessel)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = schluessel;
                byte[] geheim = aes.EncryptCbc(Encoding.UTF8.GetBytes(klartext), aes.IV);
                byte[] ergebnis = new byte[aes.IV.Length + geheim.Length];
                aes.IV.CopyTo(ergebnis, 0);
                geheim.CopyTo(ergebnis, aes.IV.Length);
                return Convert.ToBase64String(ergebnis);
            }
        }

        public static string Entschluessele(string geheimtext, byte[] schluessel)
        {
            byte[] daten = Convert.FromBase64String(geheimtext);
            using (Aes aes = Aes.Create())
            {
                aes.Key = schluessel;
                // The AES block size is 128 bits, so the IV is the first 16 bytes of the decoded
                // input.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(daten, iv, iv.Length);
                return Encoding.UTF8.GetString(aes.DecryptCbc(new ReadOnlySpan<byte>(daten, iv.Length, daten.Length - iv.Length), iv));
            }
        }
    }
}

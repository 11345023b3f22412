using System.Security.Cryptography;
using System.Text;

namespace Implementationen.Verschluesselung
{
    /// <summary>
    /// Der Schlüssel der Verschlüsselung in der Anwendung (256 Bit); die Anwendung kann ihren eigenen setzen.
    /// </summary>
    public static class Schluesselverwaltung
    {
        private static byte[] _Schluessel = SHA256.HashData(Encoding.UTF8.GetBytes("ElvoNex.Datenzugriff"));

        public static byte[] Schluessel
        {
            get { return _Schluessel; }
            set { _Schluessel = value; }
        }
    }
}

using System.Collections.Generic;

namespace ElvoNex.Resourcen
{
    /// <summary>
    /// Die Texte einer Sprache; fehlt ein Text, wird der Schlüssel selbst zurückgegeben.
    /// </summary>
    public class WinWaResourcenManager
    {
        private static readonly Dictionary<string, string> _TexteDeutsch = new Dictionary<string, string>
        {
        };

        private readonly Dictionary<string, string> _Texte;

        private WinWaResourcenManager(Dictionary<string, string> texte)
        {
            _Texte = texte;
        }

        /// <summary>
        /// Erzeugt den Manager für die Sprache; vorhanden sind die deutschen Texte.
        /// </summary>
        public static WinWaResourcenManager ErstelleResourcenManager(string sprache)
        {
            return new WinWaResourcenManager(_TexteDeutsch);
        }

        public string this[string schluessel]
        {
            get
            {
                string text;
                return schluessel != null && _Texte.TryGetValue(schluessel, out text) ? text : schluessel;
            }
        }
    }
}

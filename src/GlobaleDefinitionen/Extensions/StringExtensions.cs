using System;
using System.Text.RegularExpressions;

namespace GlobaleDefinitionen.Extensions
{
    /// <summary>
    /// Erweiterungen für Zeichenketten.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Ersetzt die Suchplatzhalter der Eingabe durch die von SQL LIKE: * durch %, ? durch _.
        /// </summary>
        public static string ErsetzeSuchplatzhalter(this string suchText)
        {
            return suchText == null ? null : suchText.Replace('*', '%').Replace('?', '_');
        }

        /// <summary>
        /// Macht aus einem Wert einen Suchtext, der den Wert an beliebiger Stelle findet.
        /// </summary>
        public static string AlsSuchString(this string wert)
        {
            return "*" + (wert ?? string.Empty).Trim('*') + "*";
        }

        public static string EntferneFuehrendeNullen(this string text)
        {
            return text == null ? null : text.TrimStart('0');
        }

        /// <summary>
        /// Entfernt das angegebene Ende einmal, wenn der Text damit endet.
        /// </summary>
        public static string EntferneAmEnde(this string text, string ende)
        {
            if (text == null || string.IsNullOrEmpty(ende) || !text.EndsWith(ende, StringComparison.Ordinal))
            {
                return text;
            }
            return text.Substring(0, text.Length - ende.Length);
        }

        /// <summary>
        /// Ersetzt den Text; mit nurGanzeWoerter nur dort, wo er als ganzes Wort steht.
        /// </summary>
        public static string SafeReplace(this string text, string alt, string neu, bool nurGanzeWoerter)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(alt))
            {
                return text;
            }
            if (!nurGanzeWoerter)
            {
                return text.Replace(alt, neu);
            }
            return Regex.Replace(text, @"\b" + Regex.Escape(alt) + @"\b", (neu ?? string.Empty).Replace("$", "$$"));
        }

        /// <summary>
        /// Entfernt jedes Vorkommen des Teils.
        /// </summary>
        public static string Remove(this string text, string teil)
        {
            return text == null || string.IsNullOrEmpty(teil) ? text : text.Replace(teil, string.Empty);
        }

        /// <summary>
        /// Formatiert den Text nach der Maske: jedes '#' nimmt das nächste Zeichen des Texts (ohne Leerzeichen) auf,
        /// alle anderen Zeichen der Maske werden übernommen; übrige Zeichen werden angehängt. Ohne Maske bleibt der Text unverändert.
        /// </summary>
        public static string FormatiereAus(this string text, string format)
        {
            if (text == null || string.IsNullOrEmpty(format))
            {
                return text;
            }

            string zeichen = text.Replace(" ", string.Empty);
            var ergebnis = new System.Text.StringBuilder();
            int position = 0;
            foreach (char maskenzeichen in format)
            {
                if (maskenzeichen != '#')
                {
                    ergebnis.Append(maskenzeichen);
                    continue;
                }
                if (position >= zeichen.Length)
                {
                    break;
                }
                ergebnis.Append(zeichen[position]);
                position++;
            }
            ergebnis.Append(zeichen.Substring(position));
            return ergebnis.ToString().TrimEnd();
        }
    }
}

/*
 * Formats each log entry as one Trace line: local time as yyyy-MM-dd HH:mm:ss, then level,
 * [quelle], benutzer and text. A non-null zusatz follows on a new line through its ToString, which
 * for an exception includes its type and stack trace. A null exception logs an empty text with no
 * extra line.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace ElvoNex
{
    /// <summary>
    /// Schreibt Protokolleinträge über <see cref="Trace"/>; die Anwendung bestimmt mit ihren Listenern, wohin.
    /// </summary>
    public static class LogSchreiber
    {
        public static void SchreibeException(Exception fehler, string benutzer, string quelle)
        {
            SchreibeLogEintrag(LogLevel.Fehler, fehler == null ? string.Empty : fehler.Message, benutzer, quelle, fehler);
        }

        public static void SchreibeLogEintrag(LogLevel stufe, string text, string benutzer, string quelle, object zusatz = null)
        {
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss} {1} [{2}] {3}: {4}{5}",
                DateTime.Now, stufe, quelle, benutzer, text, zusatz == null ? string.Empty : Environment.NewLine + zusatz));
        }
    }
}

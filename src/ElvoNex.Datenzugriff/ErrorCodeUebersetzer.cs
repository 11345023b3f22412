using System.Globalization;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Übersetzt den Fehler einer Buchungsprozedur in der Sprache des Aufrufers: der Fehlertext der Prozedur
    /// ist der Schlüssel des Textes (ohne Fehlertext gilt "VorgangFehlgeschlagen"), der Fehlercode wird angehängt.
    /// </summary>
    public class ErrorCodeUebersetzer : IErrorCodeUebersetzer
    {
        public virtual string Uebersetze(ServerParameter serverParameter, BuchungsrueckgabewertErrorCode rueckgabewert)
        {
            WinWaResourcenManager resourcen = WinWaResourcenManager.ErstelleResourcenManager(serverParameter != null ? serverParameter.Sprache : null);
            string text = string.IsNullOrEmpty(rueckgabewert.ErrorText)
                              ? resourcen["VorgangFehlgeschlagen"]
                              : resourcen[rueckgabewert.ErrorText.Trim()];

            return string.Format(CultureInfo.InvariantCulture, "{0} ({1} {2})", text, resourcen["Fehlercode"], rueckgabewert.ErrorCode);
        }
    }
}

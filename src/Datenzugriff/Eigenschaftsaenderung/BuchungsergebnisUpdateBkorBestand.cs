using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.Eigenschaftsaenderung
{
    /// <summary>Der Ort für das Ergebnis.</summary>
    public class BuchungsergebnisUpdateBkorBestand : IBuchungsergebnis
    {
        /// <summary>Ruft den Fehler (wenn vorhanden) ab, der bei Aufruf der Prozedur aufgetreten ist.</summary>
        /// <returns>Der Fehler.</returns>
        /// <value>Das Fehlerobjekt.</value>
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}

using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Zeitraum einer Auswertung, der seinen Teil der WHERE-Klausel und dessen Parameter liefert.
    /// </summary>
    public interface IZeitraum
    {
        DateTime Von { get; }

        DateTime Bis { get; }

        ZeitraumArt Art { get; }

        void SetzeStatementFuerZeitraumNummer(int zeitraumNummer);

        string LiesStatementTeil();

        IDictionary<string, object> LiesStatementParameter();
    }
}

/*
 * Creates IAuswertungsvorgang instances. spaltenBeruecksichtigen defaults to true and
 * listeErgebnisSpalten to null, so callers may pass only the type, the vorgang and the prefix.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAuswertungsvorgangFabrik
    {
        #region Methoden

        IAuswertungsvorgang ErstelleAuswertungsvorgang(SpaltenlistenTyp typ, AuswertungsvorgangTyp vorgang, string spaltenpraefix, bool spaltenBeruecksichtigen = true, List<string> listeErgebnisSpalten = null);

        #endregion
    }
}

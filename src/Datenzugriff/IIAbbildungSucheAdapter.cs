/*
 * Supplies SELECT text for a search result and builds an IAbbildung from an IDataRecord. It
 * exposes a settable IAbfragenAusfuehrer.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IIAbbildungSucheAdapter 
    {
        string SqlSelectSuchergebnis();
        IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz);
        IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

    }
}

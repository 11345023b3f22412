/*
 * Returns an IIAbbildungSucheAdapter selected by a GruppierungsebeneTyp value.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IIAbbildungSucheAdapterFactory
    {
        IIAbbildungSucheAdapter AdapterFuer(GruppierungsebeneTyp gruppierungsebeneTyp);
    }
}

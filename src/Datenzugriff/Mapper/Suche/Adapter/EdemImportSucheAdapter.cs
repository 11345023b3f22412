/*
 * Narrows the inherited edem search to rows whose edem_ExpImp equals 1.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.Mapper.Suche.Adapter
{
    public class EdemImportSucheAdapter : EdemSucheAdapter
    {
        public EdemImportSucheAdapter()
        {
            _Filter = " AND edem_ExpImp = 1";
        }
    }
}

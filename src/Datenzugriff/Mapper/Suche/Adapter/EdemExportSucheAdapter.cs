/*
 * Narrows the inherited edem search to rows with edem_ExpImp = 2.
 */
namespace ElvoNex.Datenzugriff.Mapper.Suche.Adapter
{
    public class EdemExportSucheAdapter : EdemSucheAdapter
    {
        public EdemExportSucheAdapter()
        {
            _Filter = " AND edem_ExpImp = 2";
        }
    }
}

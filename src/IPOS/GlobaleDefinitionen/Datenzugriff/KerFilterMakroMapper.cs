/*
 * Stores and loads KerFilterMakro settings as JSON macros under the form name "KerFilter".
 */
using System.Data.SqlClient;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KerFilterMakroMapper : FilterMakroMapperBasis<KerFilterMakro>, IKerFilterMakroMapper
    {
        protected override string _Formular
        {
            get { return "KerFilter";}

        }

    }
}

/*
 * Specialises the shared filter macro mapper for ArtikelFilterMakro and supplies "ArtikelFilter"
 * as its form name.
 */
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ArtikelFilterMakroMapper : FilterMakroMapperBasis<ArtikelFilterMakro>, IArtikelFilterMakroMapper
    {
        protected override string _Formular
        {
            get
            {
                return "ArtikelFilter";
            }
        }
    }
}

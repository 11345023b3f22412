/*
 * Restricts the inherited tbst search to rows whose tbst_kategorie equals the enum name
 * REKLAMATIONSGRUND.
 */
namespace ElvoNex.Datenzugriff
{
    public class RetourenGruendeTextbausteinSucheAdapter : TbstSuchAdapter
    {
        public RetourenGruendeTextbausteinSucheAdapter()
        {
            _Kategorie = GlobaleDefinitionen.TextbausteinArt.REKLAMATIONSGRUND.ToString();
        }
    }
}

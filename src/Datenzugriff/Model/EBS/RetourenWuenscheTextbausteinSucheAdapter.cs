/*
 * Restricts the inherited tbst search to rows whose tbst_kategorie equals the enum name
 * REKLAMATIONSKUNDENWUENSCHE.
 */
namespace ElvoNex.Datenzugriff
{
    public class RetourenWuenscheTextbausteinSucheAdapter : TbstSuchAdapter
    {
        public RetourenWuenscheTextbausteinSucheAdapter()
        {
            _Kategorie = GlobaleDefinitionen.TextbausteinArt.REKLAMATIONSKUNDENWUENSCHE.ToString();
        }
    }
}

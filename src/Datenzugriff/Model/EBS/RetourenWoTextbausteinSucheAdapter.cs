/*
 * Sets _Kategorie so the inherited query's #Kat placeholder becomes the enum name REKLAMATIONART.
 */
namespace ElvoNex.Datenzugriff
{
    public class RetourenWoTextbausteinSucheAdapter : TbstSuchAdapter
    {
        public RetourenWoTextbausteinSucheAdapter()
        {
            _Kategorie = GlobaleDefinitionen.TextbausteinArt.REKLAMATIONART.ToString();
        }
    }
}

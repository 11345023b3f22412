/*
 * Return value with one integer member, SchluesselRetourenPosition.
 */
namespace ElvoNex.Datenzugriff
{
    public class BuchungsrueckgabewertLagerRetourenFilialverschiebung : IBuchungsrueckgabewert
    {
        public int SchluesselRetourenPosition { get; set; }
    }
}

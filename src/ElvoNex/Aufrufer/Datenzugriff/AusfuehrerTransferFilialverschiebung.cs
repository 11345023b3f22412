/*
 * Declares a class with only an empty parameterless constructor and no behaviour.
 */
namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerTransferFilialverschiebung
    {
        public AusfuehrerTransferFilialverschiebung()
        {
        }
    }
}

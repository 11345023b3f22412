/*
 * Adds no members; behaves exactly like AbfragenAusfuehrer behind the extended interface.
 */
namespace ElvoNex.Datenzugriff
{
    public class AbfragenAusfuehrerExtended : AbfragenAusfuehrer, IAbfragenAusfuehrerExtended
    {
    }
}

/*
 * Names the mapper for Reql objects; it adds nothing to IDatenMapper.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IReqlMapper : IDatenMapper<Reql>
    {
    }
}

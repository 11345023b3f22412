/*
 * Mapper for Vers that adds a call returning a new string key from the server parameters alone.
 */
using System.Resources;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IVersMapper : IDatenMapper<Vers>
    {
        string HoleNeuesKennzeichen(ServerParameter serverParameter);
    }
}

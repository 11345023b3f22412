/*
 * Mapper for Wass that adds a call returning a new string key from the server parameters alone.
 */
using System.Resources;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWassMapper : IDatenMapper<Wass>
    {
        string HoleNeuesKennzeichen(ServerParameter serverParameter);
    }
}

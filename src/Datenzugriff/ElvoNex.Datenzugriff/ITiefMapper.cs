/*
 * Mapper for Tief that adds a call returning a new string key from the server parameters alone.
 */
using System.Resources;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ITiefMapper : IDatenMapper<Tief>
    {
        string HoleNeuesKennzeichen(ServerParameter serverParameter);
    }
}

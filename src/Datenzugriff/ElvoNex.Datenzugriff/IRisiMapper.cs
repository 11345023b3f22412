/*
 * Mapper for Risi that adds a call returning a new string key from the server parameters alone.
 */
using System.Resources;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRisiMapper : IDatenMapper<Risi>
    {
        string HoleNeuesKennzeichen(ServerParameter serverParameter);
    }
}

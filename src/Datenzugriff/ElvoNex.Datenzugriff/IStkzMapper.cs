/*
 * Mapper for Stkz that adds a call returning a new string key from the server parameters alone.
 */
using System.Resources;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IStkzMapper : IDatenMapper<Stkz>
    {
        string HoleNeuesKennzeichen(ServerParameter serverParameter);
    }
}

/*
 * Mapper for Reva that adds a lookup of one Reva by a versandart string, and a call for a new
 * string key.
 */
using System.Resources;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRevaMapper : IDatenMapper<Reva>
    {
        Reva LadeVersandart(ServerParameter serverParameter, string versandart);

        string HoleNeuesKennzeichen(ServerParameter serverParameter);
    }
}

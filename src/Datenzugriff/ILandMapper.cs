/*
 * Adds to the Land mapper a decimal maximum query that takes only server parameters.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ILandMapper : IDatenMapper<Land>
    {
        decimal ErmittleMaxLandLandNummer(ServerParameter serverParameter);
    }

}

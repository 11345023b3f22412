/*
 * Adds HoleNeuesKennzeichen to the Acod mapper; here the result is an int.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;

namespace ElvoNex.Datenzugriff
{
    public interface IAcodMapper : IDatenMapper<Acod>
    {
        #region Methoden

        int HoleNeuesKennzeichen(ServerParameter serverParameter);

        #endregion Methoden
    }
}

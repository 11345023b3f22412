/*
 * Adds HoleNeuesKennzeichen for Anla records and returns the new code as a string.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;

namespace ElvoNex.Datenzugriff
{
    public interface IAnlaMapper : IDatenMapper<Anla>
    {
        #region Methoden

        string HoleNeuesKennzeichen(ServerParameter serverParameter);

        #endregion Methoden
    }
}

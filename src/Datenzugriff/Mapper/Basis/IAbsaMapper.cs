/*
 * Adds HoleNeuesKennzeichen to the Absa mapper and returns the new code as a string.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;

namespace ElvoNex.Datenzugriff
{
    public interface IAbsaMapper : IDatenMapper<Absa>
    {
        #region Methoden

        string HoleNeuesKennzeichen(ServerParameter serverParameter);

        #endregion Methoden
    }
}

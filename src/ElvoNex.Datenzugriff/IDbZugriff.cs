using System.Data.Common;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Der Zugriff auf eine Datenbank: Provider und Verbindung.
    /// </summary>
    public interface IDbZugriff
    {
        DbProviderFactory Fabrik { get; }

        /// <summary>
        /// Die geöffnete Verbindung dieses Zugriffs; alle Statements eines Zugriffs laufen über sie.
        /// </summary>
        DbConnection Verbindung { get; }
    }
}

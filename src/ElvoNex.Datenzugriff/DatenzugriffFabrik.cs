using System.Data.Common;
using System.Data.SqlClient;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liefert den von der Anwendung eingestellten Datenbankzugriff.
    /// </summary>
    public static class DatenzugriffFabrik
    {
        private static DbProviderFactory _Fabrik = SqlClientFactory.Instance;
        private static string _Verbindungszeichenfolge = string.Empty;

        /// <summary>
        /// Stellt die Datenbank ein, mit der alle nicht eigens initialisierten Zugriffe arbeiten.
        /// </summary>
        public static void Konfiguriere(DbProviderFactory fabrik, string verbindungszeichenfolge)
        {
            _Fabrik = fabrik;
            _Verbindungszeichenfolge = verbindungszeichenfolge;
        }

        public static T Erzeuge<T>()
        {
            return (T)(object)new DbZugriff(_Fabrik, _Verbindungszeichenfolge);
        }
    }
}

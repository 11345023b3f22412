/*
 * Keeps a provider factory and a connection string and builds one connection from them lazily, on
 * first access to Verbindung.
 */
using System.Data;
using System.Data.Common;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Datenbankzugriff über eine <see cref="DbProviderFactory"/> und eine Verbindungszeichenfolge.
    /// </summary>
    public class DbZugriff : IDbZugriff
    {
        private DbConnection _Verbindung;

        public DbZugriff(DbProviderFactory fabrik, string verbindungszeichenfolge)
        {
            Fabrik = fabrik;
            Verbindungszeichenfolge = verbindungszeichenfolge;
        }

        public DbProviderFactory Fabrik { get; private set; }

        public string Verbindungszeichenfolge { get; private set; }

        public DbConnection Verbindung
        {
            get
            {
                if (_Verbindung == null)
                {
                    _Verbindung = Fabrik.CreateConnection();
                    _Verbindung.ConnectionString = Verbindungszeichenfolge;
                }
                // The same connection object comes back on every access and is reopened whenever
                // its state is not Open, for example after a caller has closed it.
                if (_Verbindung.State != ConnectionState.Open)
                {
                    _Verbindung.Open();
                }
                return _Verbindung;
            }
        }
    }
}

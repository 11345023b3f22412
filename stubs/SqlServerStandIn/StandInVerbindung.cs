// Stand-in für SQL Server: Verbindung auf die gemeinsame SQLite-Datenbank der Verbindungszeichenfolge.
using System;
using System.Data;
using System.Data.Common;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class StandInVerbindung : DbConnection
    {
        private static long _LetzteSitzung;

        private ConnectionState _Zustand = ConnectionState.Closed;

        /// <summary>Nummer der Sitzung; an sie sind die geöffneten symmetrischen Schlüssel gebunden.</summary>
        internal long Sitzung { get; } = Interlocked.Increment(ref _LetzteSitzung);

        public override string ConnectionString { get; set; }
        public override string Database => "ElvoNex";
        public override string DataSource => ConnectionString;
        public override string ServerVersion => "StandIn";
        public override ConnectionState State => _Zustand;

        internal SqliteConnection Sqlite => SqlServerStandInFabrik.DatenbankFuer(ConnectionString);

        /// <summary>
        /// The name is ignored here, whereas SqlConnection switches to that database.
        /// </summary>
        public override void ChangeDatabase(string databaseName) { }

        public override void Open()
        {
            var _ = Sqlite;
            _Zustand = ConnectionState.Open;
        }

        public override void Close()
        {
            SymmetrischeSchluessel.BeendeSitzung(Sitzung);
            _Zustand = ConnectionState.Closed;
        }

        /// <summary>
        /// SqlConnection begins a transaction, but this stub always throws NotSupportedException.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException("Transaktionen");
        }

        protected override DbCommand CreateDbCommand() => new StandInBefehl { Connection = this };
    }
}

/*
 * Declares the database operations that mappers use: batching and retry limits, parameter
 * creation, reading values from records, and running statements that return a scalar, a count or a
 * reader.
 */
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Führt die Statements eines Mappers auf der Datenbank aus.
    /// </summary>
    public interface IAbfragenAusfuehrer
    {
        int MaxVersuche { get; }

        int MaxParameter { get; }

        int MaxUpdateStat { get; }

        int MaxInsertStat { get; }

        void Initialisiere(IDbZugriff dbZugriff);

        IDataParameter ErzeugeParameter(string name, object wert);

        IDataParameter ErzeugeStringParameter(string name, string wert, DbType typ, int laenge);

        TW ErmittleWert<TW>(IDataRecord datensatz, string spalte);

        bool IstDieSpalteEnthalten(string spalte);

        object ErmittleWertAusStatement(ServerParameter serverParameter, string sqlStatement, IDataParameter[] parameter, CommandType typ = CommandType.Text);

        /// <summary>
        /// DatenMapperListenVerarbeitung calls this once for each queued parameter set and retries
        /// it when a DbException is thrown.
        /// </summary>
        int FuehreStatementAus(ServerParameter serverParameter, string sqlStatement, IDataParameter[] parameter, CommandType typ);

        IDataReader ErstelleReader(ServerParameter serverParameter, string sqlStatement, IDataParameter[] parameter, CommandType typ);

        /// <summary>
        /// Takes its parameters as a name-to-value dictionary, the shape of
        /// FilterWandler.Parameterliste.
        /// </summary>
        IDataReader ErstelleReader(ServerParameter serverParameter, string sqlStatement, Dictionary<string, object> parameter, CommandType typ);
    }
}

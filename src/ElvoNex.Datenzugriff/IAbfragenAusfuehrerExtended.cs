using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Führt Statements aus und liest ihre Zeilen in Objekte, deren Eigenschaften wie die Spalten heißen.
    /// </summary>
    public interface IAbfragenAusfuehrerExtended : IAbfragenAusfuehrer
    {
        IList<TO> ErmittleObjektAusStatement<TO>(ServerParameter serverParameter, string sqlStatement, IDataParameter[] parameter, CommandType typ = CommandType.Text)
            where TO : new();
    }
}

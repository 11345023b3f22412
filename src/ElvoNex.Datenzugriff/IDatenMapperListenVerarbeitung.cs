using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Führt ein Statement für eine Folge von Parametersätzen aus.
    /// </summary>
    public interface IDatenMapperListenVerarbeitung<T>
    {
        FehlerObjekt AktuelleFehlermeldungen { get; }

        void Initialisiere(ServerParameter serverParameter, int maxStatements, int maxParameter, int maxVersuche, string sqlStatement);

        void Verarbeite(IDataParameter[] parameter);

        void FuehreAusstehendeAenderungenDurch();
    }
}

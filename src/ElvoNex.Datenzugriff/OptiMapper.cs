/*
 * Reads the options of a client from dbo.opti. Both statements are defined in
 * _DefiniereGenerierteSqlStatements: the one for all entries filters by client only, the one for
 * HoleFuerOption also by option number. Each row is mapped to an Opti with client, option number
 * and value, and marked as loaded.
 */
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liest die Optionen des Mandanten aus der Tabelle opti.
    /// </summary>
    public class OptiMapper : DatenMapper<Opti>, IOptiMapper
    {
        /// <summary>
        /// Filled only in _DefiniereGenerierteSqlStatements; read by HoleFuerOption.
        /// </summary>
        private string _SqlSelectFuerOption;

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // SELECT * fetches every column, but only client, option and value are mapped.
            _SqlSelectAlle = "SELECT * FROM dbo.opti WHERE opti_mandant = @Mandant";
            _SqlSelectFuerOption = "SELECT * FROM dbo.opti WHERE opti_mandant = @Mandant AND opti_option = @Option";
        }

        /// <summary>
        /// Holt die Einträge einer Option des Mandanten.
        /// </summary>
        public ObservableCollection<Opti> HoleFuerOption(ServerParameter serverParameter, int option)
        {
            _PruefeServerParameter(serverParameter);
            // Runs before the statement field is read, as in the search mappers.
            _Initialisiere();
            IDataParameter[] parameter =
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@Option", option)
            };
            // For example, option 12 returns every row of the client whose opti_option is 12,
            // possibly several or none.
            return _FuehreSqlStatementAus(serverParameter, parameter, _SqlSelectFuerOption);
        }

        public override Opti ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new Opti();
            element.opti_mandant = _ErmittleWert<byte>(datensatz, "opti_mandant");
            element.opti_option = _ErmittleWert<int>(datensatz, "opti_option");
            element.opti_wert = _ErmittleWert<string>(datensatz, "opti_wert");
            // Marked Geladen, unlike the other mappers here, which mark their objects
            // Unveraendert.
            element.Status = ElementStatus.Geladen;
            return element;
        }
    }
}

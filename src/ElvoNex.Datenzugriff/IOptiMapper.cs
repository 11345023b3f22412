/*
 * Reads the Opti entries of one option number for the given server parameters.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IOptiMapper
    {
        ObservableCollection<Opti> HoleFuerOption(ServerParameter serverParameter, int option);
    }
}

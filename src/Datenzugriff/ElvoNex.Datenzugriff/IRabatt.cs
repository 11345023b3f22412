/*
 * Declares a single call that saves a list of Prap entries and returns an int.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRabattPositionsMapper
    {
        int SpeichereRabatte(ServerParameter serverParameter, IList<Prap> rabattliste);
    }
}

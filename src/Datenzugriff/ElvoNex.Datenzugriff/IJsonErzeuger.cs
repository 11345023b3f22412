/*
 * Builds a string from rows of type T; one overload also takes filter results and list definitions
 * keyed by int.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IJsonErzeuger<T>
    {
        string ErzeugeAus(ServerParameter parameter, IList<T> listeZeilen, List<Ferg> filterErgebnisListe, Dictionary<int, ListenDefinition> listenDefinitionen);

        string ErzeugeAus(ServerParameter parameter, IList<T> listeZeilen);
    }
}

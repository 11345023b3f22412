/*
 * Extends IDatenMapper for Etgr with a bool check that takes two strings, kategorie and
 * etikettBezeichnung.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IEtgrMapper : IDatenMapper<Etgr>
    {
        bool PruefeObEtgrEintragExistiert(ServerParameter serverParameter, string kategorie, string etikettBezeichnung);
    }
}

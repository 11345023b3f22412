/*
 * Is typed as an Agru mapper but returns ArtikelInfo items, built from EANs passed as the single
 * string aenliste.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;

namespace ElvoNex.Datenzugriff
{
    public interface IArtikelInfoMapper : IDatenMapper<Agru>
    {
        #region Methoden

        IList<ArtikelInfo> ErmittleArtikelInfosAusEans(ServerParameter serverParameter, string aenliste);

        #endregion Methoden
    }
}

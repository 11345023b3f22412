/*
 * Mapper for Trbe that returns the transfer stock rows for one TsfArtikel.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ITrbeMapper : IDatenMapper<Trbe>
    {
        IList<Trbe> HoleTransferbestandFuer(ServerParameter serverParameter, TsfArtikel artikel);
    }
}

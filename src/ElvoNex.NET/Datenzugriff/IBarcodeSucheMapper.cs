/*
 * Extends IDatenMapper for ArtikelSuche with three lookups. Each takes server parameters and a
 * search text and returns an ArtikelSuche list, named for FremdEan, IposBarcode and Aind.
 */
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ElvoNex.Datenzugriff
{
    public interface IBarcodeSucheMapper : IDatenMapper<ArtikelSuche>
    {
        IList<ArtikelSuche> HoleSuchergebnisViaFremdEan(ServerParameter serverParameter, String suchText);
        IList<ArtikelSuche> HoleSuchergebnisViaIposBarcode(ServerParameter parameter, String suchtext);
        IList<ArtikelSuche> HoleSuchergebnisViaAind(ServerParameter serverParameter, String suchText);
    }
}

/*
 * Extends IDatenMapper for Bril with two list queries: one bounded by a bisDatum DateTime, one
 * selected by a haendlerId string.
 */
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ElvoNex.Datenzugriff
{
    public interface IBrilMapper : IDatenMapper<Bril>
    {
        IList<Bril> HoleAlleFuerBisDatum(ServerParameter serverParameter, DateTime bisDatum);
        IList<Bril> HoleFuerHaendlerId(ServerParameter serverParameter, String haendlerId);
    }
}

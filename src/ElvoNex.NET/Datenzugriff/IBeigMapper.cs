/*
 * Extends IDatenMapper for Beig with HoleNeuesKennzeichen, which returns a string for given server
 * parameters.
 */
using GlobaleDefinitionen;
using System;
using System.Data.SqlClient;

namespace ElvoNex.Datenzugriff
{
    public interface IBeigMapper : IDatenMapper<Beig>
    {
        String HoleNeuesKennzeichen(ServerParameter serverParameter);
    }
}

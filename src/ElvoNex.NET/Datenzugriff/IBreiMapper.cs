/*
 * Extends IDatenMapper for Brei with HoleNeuesKennzeichen, which returns a string for given server
 * parameters.
 */
using GlobaleDefinitionen;
using System;
using System.Data.SqlClient;

namespace ElvoNex.Datenzugriff
{
    public interface IBreiMapper : IDatenMapper<Brei>
    {
        String HoleNeuesKennzeichen(ServerParameter serverParameter);
    }
}

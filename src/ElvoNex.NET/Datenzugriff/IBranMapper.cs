/*
 * Extends IDatenMapper for Bran with HoleNeuesKennzeichen, which returns a string for given server
 * parameters.
 */
using GlobaleDefinitionen;
using System;
using System.Data.SqlClient;

namespace ElvoNex.Datenzugriff
{
    public interface IBranMapper : IDatenMapper<Bran>
    {
        String HoleNeuesKennzeichen(ServerParameter serverParameter);
    }
}

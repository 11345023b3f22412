/*
 * Extends IDatenMapper for Bank with two server-scoped queries: Bank records for a customer key,
 * and an Int32 for a bank key.
 */
using GlobaleDefinitionen;
using System;
using System.Collections.ObjectModel;
using System.Data.SqlClient;

namespace ElvoNex.Datenzugriff
{
    public interface IBankMapper : IDatenMapper<Bank>
    {
        ObservableCollection<Bank> HoleBankdatenFuer(ServerParameter parameter, Int32 keyKund);
        Int32 HoleHoechtseBankNummerFuerBank(ServerParameter serverParameter, Int32 bankKeyBank);
    }
}

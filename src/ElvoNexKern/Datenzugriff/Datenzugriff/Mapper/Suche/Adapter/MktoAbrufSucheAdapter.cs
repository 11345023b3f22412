/*
 * Narrows the base mkto search to the SmtpPop3 and Microsoft365 connection types by setting its
 * filter to an IN clause.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.Mapper.Suche.Adapter
{
    public class MktoAbrufSucheAdapter:MktoSucheAdapter
    {
        public MktoAbrufSucheAdapter()
        {
            _Filter = $" AND mkto_mailserververbindungsart IN ({(byte)MailserverVerbindungsArt.SmtpPop3}, {(byte)MailserverVerbindungsArt.Microsoft365})";
        }
    }
}

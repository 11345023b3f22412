/*
 * Narrows the base mkto search to the Smtp connection type by setting its filter to an equality
 * clause.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.Mapper.Suche.Adapter
{
    public class MktoVersandSucheAdapter: MktoSucheAdapter
    {
        public MktoVersandSucheAdapter()
        {
           
            _Filter = $" AND mkto_mailserververbindungsart = {(byte)MailserverVerbindungsArt.Smtp}";
           
        }
    }
}

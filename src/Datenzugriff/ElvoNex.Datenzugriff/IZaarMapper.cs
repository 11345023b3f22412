/*
 * Mapper for Zaar that loads one Zaar by a byte payment type.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IZaarMapper : IDatenMapper<Zaar>
    {
        Zaar LadeZahlungsart(ServerParameter serverParameter, byte zahlungsart);
    }
}

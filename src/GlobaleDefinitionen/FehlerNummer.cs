/*
 * Error kinds, where Keine is zero, so an unset FehlerNummer means Keine.
 */
namespace GlobaleDefinitionen
{
    public enum FehlerNummer
    {
        Keine,
        Fehler,
        Noch_zu_klaeren
    }
}

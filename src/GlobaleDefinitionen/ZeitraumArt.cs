/*
 * Lists four kinds of time range as enum values, numbered 0 to 3 in the order declared.
 */
namespace GlobaleDefinitionen
{
    public enum ZeitraumArt
    {
        Zeitraum,
        Hilf_Kalenderjahr,
        Monatsfreqzeitraeum_Monat,
        DynamischesZeitrauminterval
    }
}

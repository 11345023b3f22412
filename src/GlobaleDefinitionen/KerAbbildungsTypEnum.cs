/*
 * Tags KerKompaktAbbildung rows as Ist, comparison 1 or 2, or difference 1 or 2.
 */
namespace GlobaleDefinitionen
{
    public enum KerAbbildungsTypEnum
    {
        Ist,
        Vergleich1,
        Vergleich2,
        Differenz1,
        Differenz2
    }
}

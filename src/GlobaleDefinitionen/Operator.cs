/*
 * Eight members numbered implicitly from Gleich as 0 to SelectIn as 7.
 */
namespace GlobaleDefinitionen
{
    public enum Operator
    {
        Gleich,
        Ungleich,
        GroesserAls,
        GroesserGleich,
        KleinerGleich,
        Like,
        IstNull,
        SelectIn
    }
}

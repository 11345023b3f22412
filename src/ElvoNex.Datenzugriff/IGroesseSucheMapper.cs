using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Suche der Größen eines Größengangs.
    /// </summary>
    public interface IGroesseSucheMapper : IDatenMapper<GroesseSuche>
    {
    }
}

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Lieferantensuche nach Nummer oder Kurzbezeichnung.
    /// </summary>
    public interface ILiefSucheMapper : IDatenMapper<LiefSuche>
    {
    }
}

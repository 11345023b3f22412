using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Lieferantensuche, die angibt, ob für den Lieferanten Artikel manuell angelegt werden dürfen.
    /// </summary>
    public interface ILiefSucheManuelleAnlageMapper : IDatenMapper<LiefSuche>
    {
    }
}

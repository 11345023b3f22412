using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Suche der Kassenbons (Belege) über die Bonnummer.
    /// </summary>
    public interface IBelegSucheMapper : IDatenMapper<BelegSuche>
    {
    }
}

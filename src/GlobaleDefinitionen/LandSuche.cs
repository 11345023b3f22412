/*
 * Holds one land search hit: the decimal land_landnr, the land_land, land_bez and land_iso
 * strings, and Status.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (LandSucheAdapter).
    /// </summary>
    public class LandSuche : IAbbildung
    {
        public decimal land_landnr { get; set; }

        public string land_land { get; set; }

        public string land_bez { get; set; }

        public string land_iso { get; set; }

        public ElementStatus Status { get; set; }
    }
}

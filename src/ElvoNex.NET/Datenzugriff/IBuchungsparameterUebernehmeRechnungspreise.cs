namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Uses the same invoice key pair as the other Ivod/Ivok parameter sets: KeyIvod as int and
    /// KeyIvok as short.
    /// </summary>
    public interface IBuchungsparameterUebernehmeRechnungspreise : IBuchungsparameter
    {

        /// <summary>
        /// Der Key der Rechnungsbuchung.
        /// </summary>
        int KeyIvod { get; set; }

        /// <summary>
        /// Der Key der Kopfdaten zur Rechnungsbuchung.
        /// </summary>
        short KeyIvok { get; set; }

        /// <summary>
        /// Kennzeichen als Verhandlung in Form eines Nachlasses (in Artikel übernehmen).
        /// </summary>
        bool RabatteInArtikel { get; set; }
    }
}

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Takes only the invoice key pair, KeyIvod as int and KeyIvok as short.
    /// </summary>
    public interface IBuchungsparameterVerteileRechnungsrabatte : IBuchungsparameter
    {
        /// <summary>
        /// Der Key der Rechnungsbuchung.
        /// </summary>
        int KeyIvod { get; set; }
        /// <summary>
        /// Der Key der Kopfdaten zur Rechnungsbuchung.
        /// </summary>
        short KeyIvok { get; set; }
    }
}

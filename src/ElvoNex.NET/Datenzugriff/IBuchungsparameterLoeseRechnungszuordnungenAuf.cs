namespace ElvoNex.Datenzugriff
{

    /// <summary>
    /// A value in the stated format looks like "12,15,40". KeyIvok is a short, while KeyIvod is an
    /// int.
    /// </summary>
    public interface IBuchungsparameterLoeseRechnungszuordnungenAuf : IBuchungsparameter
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
        /// Liste der zu lösenden Retourenpositionen. Der Liste als String übergeben.
        /// Kommagetrennt, ohne Leerzeichen.
        /// </summary>
        string StringlisteKeyWezi { get; set; }
    }
}

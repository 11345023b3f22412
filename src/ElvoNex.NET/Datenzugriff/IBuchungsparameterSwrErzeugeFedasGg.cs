namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Mandant is a byte here, so client keys above 255 cannot be passed, unlike the int Mandant of
    /// IBuchungsparameterDispoEkKonditionen.
    /// </summary>
    public interface IBuchungsparameterSwrErzeugeFedasGg : IBuchungsparameter
    {
        /// <summary>
        /// Key des Mandanten.
        /// </summary>
        byte Mandant { get; set; }
        /// <summary>
        /// Key des Editor-Users.
        /// </summary>
        short Editor { get; set; }
        /// <summary>
        /// Zu erzeugendes Folgedokument-Geschäftsvorfall (G/ G/ L).
        /// </summary>
        string FedasGg { get; set; }
        /// <summary>
        /// Zu erzeugendes Folgedokument-Referenzgeschäftsvorfall (LS/ RG).
        /// </summary>
        string FedasRefGg { get; set; }
        /// <summary>
        /// Kennzeichen der Datei und der Herkunft zum Geschäftsvorfallsdokument.
        /// </summary>
        byte Herkunft { get; set; }
    }
}

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Zerlegt die Eingabe eines Artikels in ihre Teile.
    /// </summary>
    public interface IArtikelEingabeBearbeiter
    {
        /// <summary>
        /// Die Artikelnummer der zuletzt zerlegten Eingabe.
        /// </summary>
        string Artikelnummer { get; }

        void ZerlegeArtikelEingabe(string eingabe);
    }
}

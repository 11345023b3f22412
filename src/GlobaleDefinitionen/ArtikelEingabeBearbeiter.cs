namespace GlobaleDefinitionen
{
    /// <summary>
    /// Zerlegt die Eingabe eines Artikels der Form "Artikelnummer" oder "Artikelnummer/Ausführung…":
    /// die Artikelnummer ist der Teil vor dem ersten Trennzeichen, ohne umgebende Leerzeichen.
    /// </summary>
    public class ArtikelEingabeBearbeiter : IArtikelEingabeBearbeiter
    {
        private const char _Trennzeichen = '/';

        public string Artikelnummer { get; private set; }

        public void ZerlegeArtikelEingabe(string eingabe)
        {
            string text = (eingabe ?? string.Empty).Trim();
            int trennung = text.IndexOf(_Trennzeichen);
            Artikelnummer = trennung < 0 ? text : text.Substring(0, trennung).Trim();
        }
    }
}

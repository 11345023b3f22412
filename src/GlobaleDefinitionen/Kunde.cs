using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Kunde mit seinen Kundendaten und seinen Adressen.
    /// </summary>
    public class Kunde : IAbbildung
    {
        public Kund Kundendaten { get; set; }

        public ObservableCollection<Adre> Adressen { get; set; }

        public ElementStatus Status { get; set; }
    }
}

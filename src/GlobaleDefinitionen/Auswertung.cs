namespace GlobaleDefinitionen
{
    public static class Auswertung
    {
        /// <summary>
        /// Das im Bestand gebundene und das verkaufte Kapital zu Einkaufs- und Verkaufswerten.
        /// </summary>
        public class InventoryInvestment
        {
            public decimal EkBestand { get; set; }

            public decimal EkVerkauf { get; set; }

            public decimal VkVerkauf { get; set; }
        }
    }
}

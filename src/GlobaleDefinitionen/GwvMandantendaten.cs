namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die GWV-Werte der Mandantenstammdaten: Betrag, Rabatt, reduzierter Rabatt und Reduzierungsgruppe.
    /// </summary>
    public class GwvMandantendaten
    {
        public decimal GwvBetrag { get; set; }

        public decimal GwvRabattProzent { get; set; }

        public decimal GwvRabattReduziertProzent { get; set; }

        public string GwvRedgru { get; set; }
    }
}

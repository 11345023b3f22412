namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (WgruSucheEinstelligAdapter).
    /// </summary>
    public class WgruSucheEinstellig : IAbbildung
    {
        public string wgru_warengrp { get; set; }

        public string wgru_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}

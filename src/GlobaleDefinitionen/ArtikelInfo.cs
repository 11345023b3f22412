namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Artikel (agru) mit einem seiner Barcodes (aean).
    /// </summary>
    public class ArtikelInfo : Agru
    {
        public string aean_ean13 { get; set; }

        public string aean_ean13_bereinigt { get; set; }
    }
}

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle isvr.
    /// </summary>
    public class Isvr : IAbbildung
    {
        public string isvr_servername { get; set; }

        public string isvr_haendlerid { get; set; }

        public string isvr_datenbankname { get; set; }

        public ElementStatus Status { get; set; }
    }
}

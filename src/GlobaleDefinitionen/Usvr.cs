/*
 * Mirrors one row of table usvr as four strings plus a Status. Unlike most tables here, it has no
 * mandant or edit columns.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle usvr.
    /// </summary>
    public class Usvr : IAbbildung
    {
        public string usvr_login { get; set; }

        public string usvr_passwort { get; set; }

        public string usvr_haendlerid { get; set; }

        public string usvr_domainlogin { get; set; }

        public ElementStatus Status { get; set; }
    }
}

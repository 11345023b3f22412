/*
 * Presents one Warengruppe with each key next to its Bezeichnung. This covers three size runs by
 * priority, risk, the Mehrwertsteuer mark with its rate, the Prämie with its validity range, and
 * the online shop settings, so display code needs no further lookups. Unlike Wgru, it uses
 * readable property names and has no mandant or edit data.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Warengruppe (Tabelle wgru) mit den Bezeichnungen ihrer Größengänge, ihres Risikos, Mehrwertsteuer-Kennzeichens und ihrer Prämie.
    /// </summary>
    public class Warengruppe : IAbbildung
    {
        public string Wgru { get; set; }

        public string WgruKurzBezeichnung { get; set; }

        public string WgruBezeichnung { get; set; }

        public string GroessengangPrio1 { get; set; }

        public string GroessengangPrio1Bezeichnung { get; set; }

        public string GroessengangPrio2 { get; set; }

        public string GroessengangPrio2Bezeichnung { get; set; }

        public string GroessengangPrio3 { get; set; }

        public string GroessengangPrio3Bezeichnung { get; set; }

        public string RisikoKey { get; set; }

        public string RisikoBezeichnung { get; set; }

        /// <summary>
        /// MwKz, MwSt and Kalkulation are nullable, so a group without them yields null rather than
        /// 0.
        /// </summary>
        public short? MwKz { get; set; }

        public string MwKzBezeichnung { get; set; }

        public decimal? MwSt { get; set; }

        public decimal? Kalkulation { get; set; }

        public string PraemieKey { get; set; }

        public string PraemieBezeichnung { get; set; }

        /// <summary>
        /// PraemieVon and PraemieBis are independent nullable dates, and either may be null.
        /// </summary>
        public DateTime? PraemieVon { get; set; }

        public DateTime? PraemieBis { get; set; }

        public string Etikettentyp { get; set; }

        public string OnlineshopBezeichnung { get; set; }

        /// <summary>
        /// This is a byte rather than a string like the other size run fields, the same type as
        /// wgru_web_gg in Wgru.
        /// </summary>
        public byte OnlineShopGroessengang { get; set; }

        public string OnlineShopBeschreibung { get; set; }

        public ElementStatus Status { get; set; }
    }
}

/*
 * Carries one voucher history booking as flat properties for a mapper, with keys (KeyFili,
 * KeyKast) kept beside readable values (Filiale, Kasse, Kassenbonnummer). Nullable dates and
 * amounts stay null where the booking has no such value, and the class computes nothing itself.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Buchung der Gutscheinhistorie (Tabelle guth) mit den Bezeichnungen aus Gutscheinart, Filiale, Personal und Kunde.
    /// </summary>
    public class GutscheinHistorie : IAbbildung
    {
        /// <summary>
        /// Raw byte code of the action; nothing in this class converts it to
        /// GutscheinAktionStatusEnum or fills AktionText from it.
        /// </summary>
        public byte Aktion { get; set; }

        public string Vorsatz { get; set; }

        public string Nummer { get; set; }

        public string GutscheinArtBezeichnung { get; set; }

        public DateTime? GueltigVon { get; set; }

        public DateTime? GueltigBis { get; set; }

        public DateTime Buchungsdatum { get; set; }

        public int KeyFili { get; set; }

        public decimal Filiale { get; set; }

        public byte Kasse { get; set; }

        public string Kassenbonnummer { get; set; }

        public int? KeyKast { get; set; }

        public int? Bonnr { get; set; }

        public decimal BetragErstellt { get; set; }

        public decimal Startwert { get; set; }

        public decimal RestBetrag { get; set; }

        /// <summary>
        /// Raw byte status, not typed as GutscheinStatusEnummerator in this class.
        /// </summary>
        public byte GutscheinStatus { get; set; }

        public DateTime? Verkauft { get; set; }

        public DateTime? Eingeloest { get; set; }

        public string Kunde { get; set; }

        public string Personal { get; set; }

        public string Benutzer { get; set; }

        public DateTime? Gesperrt { get; set; }

        public int? Bonposition { get; set; }

        public decimal? VkIstGesamt { get; set; }

        public string Bemerkung { get; set; }

        public string AktionText { get; set; }

        public ElementStatus Status { get; set; }
    }
}

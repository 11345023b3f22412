/*
 * Holds one Gutschein row with its keys, amounts and validity, the states of creation, sale,
 * redemption and blocking, and display texts such as GutscheinArtBezeichnung and
 * GutscheinStatusText.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Gutschein (Tabelle guts) mit den Bezeichnungen aus Gutscheinart, Filialen, Personal und Kunden.
    /// </summary>
    public class Gutschein : IAbbildung
    {
        public int KeyGuts { get; set; }

        public int GutscheinArt { get; set; }

        public string Nummer { get; set; }

        public string Vorsatz { get; set; }

        public int KeyFili { get; set; }

        public decimal Filiale { get; set; }

        public byte KassKasse { get; set; }

        /// <summary>
        /// Erzeugt, GueltigVon, GueltigBis, Verkauft, Eingeloest and Gesperrt are nullable dates,
        /// while the amounts and KeyFiliEingeloest are non-nullable and read 0 when unset.
        /// </summary>
        public DateTime? Erzeugt { get; set; }

        public short ErzeugtVon { get; set; }

        public string ErzeugtVonText { get; set; }

        public decimal BetragErstellt { get; set; }

        /// <summary>
        /// RestBetrag is stored on its own, and nothing in this class derives it from
        /// BetragErstellt and BetragEingeloest.
        /// </summary>
        public decimal RestBetrag { get; set; }

        public string GutscheinArtBezeichnung { get; set; }

        public DateTime? GueltigVon { get; set; }

        public DateTime? GueltigBis { get; set; }

        public byte GutscheinStatus { get; set; }

        public DateTime? Verkauft { get; set; }

        public string VerkauftAn { get; set; }

        public string VerkauftVonPers { get; set; }

        public DateTime? Eingeloest { get; set; }

        public decimal BetragEingeloest { get; set; }

        public string EingeloestVon { get; set; }

        public int KeyFiliEingeloest { get; set; }

        public decimal FiliEingeloest { get; set; }

        /// <summary>
        /// KasseEingeloest is byte? while KassKasse is a plain byte, so only the redeeming till can
        /// be null.
        /// </summary>
        public byte? KasseEingeloest { get; set; }

        public string EingeloestVonPers { get; set; }

        public DateTime? Gesperrt { get; set; }

        public string GesperrtVonText { get; set; }

        public string Bemerkung { get; set; }

        public bool NummerErweitert { get; set; }

        public byte Mandant { get; set; }

        public bool? FuerVerkauf { get; set; }

        public short? GesperrtVon { get; set; }

        public byte? Aktion { get; set; }

        public string GutscheinStatusText { get; set; }

        public ElementStatus Status { get; set; }
    }
}

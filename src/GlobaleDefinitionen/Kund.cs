/*
 * Holds one kund row: keys, rabatt values, card and mailing flags, five decimal properties with
 * their string _old values, labels and texts, notes, and purchase totals. It also carries values
 * that are not kund columns: spra_bez, the prae_ fields, fili_fili and fili_kurz. AktuellesJahrGwv
 * and LetztesJahrGwv are not kund columns either.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle kund.
    /// </summary>
    public class Kund : IAbbildung
    {
        public byte kund_mandant { get; set; }

        public int kund_key_kund { get; set; }

        public string kund_spr { get; set; }

        /// <summary>
        /// A decimal kept next to the int key kund_key_kund; the two are separate values and
        /// neither is derived from the other.
        /// </summary>
        public decimal kund_kund { get; set; }

        public string kund_kurz { get; set; }

        public string kund_memo { get; set; }

        public decimal? kund_limit { get; set; }

        public DateTime? kund_geb { get; set; }

        public bool? kund_kunkarte { get; set; }

        public byte? kund_zahlungsart { get; set; }

        public string kund_kundenkarte { get; set; }

        public decimal? kund_rabattsatz { get; set; }

        public decimal? kund_rabatt { get; set; }

        public string kund_verbundnr { get; set; }

        public short kund_editor { get; set; }

        public DateTime kund_editdat { get; set; }

        /// <summary>
        /// The five eigenschaft values are nullable decimals, while their _old, _bez and _text
        /// companions further down are strings.
        /// </summary>
        public decimal? kund_eigenschaft1 { get; set; }

        public decimal? kund_eigenschaft2 { get; set; }

        public decimal? kund_eigenschaft3 { get; set; }

        public decimal? kund_eigenschaft4 { get; set; }

        public decimal? kund_eigenschaft5 { get; set; }

        public DateTime kund_anlagedatum { get; set; }

        /// <summary>
        /// The delete editor and delete date are nullable, whereas the edit stamp above is
        /// non-nullable.
        /// </summary>
        public short? kund_deleditor { get; set; }

        public DateTime? kund_deldat { get; set; }

        public string kund_praemie { get; set; }

        public DateTime? kund_praedat { get; set; }

        public decimal? kund_konzernnr { get; set; }

        public DateTime? kund_dat_erstkauf { get; set; }

        /// <summary>
        /// The totals are non-nullable, so an unset total reads as 0, the default.
        /// </summary>
        public int kund_total_menge { get; set; }

        public decimal kund_total_umsatz { get; set; }

        public string kund_ust_ident { get; set; }

        public bool? kund_no_mailing { get; set; }

        public string kund_eigenschaft1_old { get; set; }

        public string kund_eigenschaft2_old { get; set; }

        public string kund_eigenschaft3_old { get; set; }

        public string kund_eigenschaft4_old { get; set; }

        public string kund_eigenschaft5_old { get; set; }

        public DateTime? kund_dat_lastkauf { get; set; }

        public int kund_key_fili { get; set; }

        public string kund_notiz1 { get; set; }

        public string kund_notiz2 { get; set; }

        public string kund_notiz3 { get; set; }

        public byte kund_kinder { get; set; }

        public string kund_fibukonto { get; set; }

        public string kund_notiz4 { get; set; }

        public bool kund_ist_mitarbeiter { get; set; }

        public bool kund_gwv_aktiv { get; set; }

        public bool kund_emailkassenbon { get; set; }

        public string kund_eigenschaft1_bez { get; set; }

        public string kund_eigenschaft2_bez { get; set; }

        public string kund_eigenschaft3_bez { get; set; }

        public string kund_eigenschaft4_bez { get; set; }

        public string kund_eigenschaft5_bez { get; set; }

        public string kund_eigenschaft1_text { get; set; }

        public string kund_eigenschaft2_text { get; set; }

        public string kund_eigenschaft3_text { get; set; }

        public string kund_eigenschaft4_text { get; set; }

        public string kund_eigenschaft5_text { get; set; }

        public string spra_bez { get; set; }

        public string prae_bez { get; set; }

        public DateTime? prae_ab { get; set; }

        public DateTime? prae_bis { get; set; }

        /// <summary>
        /// A nullable decimal, unlike the non-nullable int kund_key_fili, so code reading it must
        /// allow null.
        /// </summary>
        public decimal? fili_fili { get; set; }

        public string fili_kurz { get; set; }

        /// <summary>
        /// Nothing in this class fills these two values, so they stay 0 until a caller sets them.
        /// </summary>
        public decimal AktuellesJahrGwv { get; set; }

        public decimal LetztesJahrGwv { get; set; }

        public ElementStatus Status { get; set; }
    }
}

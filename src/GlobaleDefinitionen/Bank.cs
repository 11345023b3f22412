/*
 * Bank carries one row as settable properties with no validation, so bank_iban, bank_swift_bic and
 * the other text fields are taken as given. bank_scheck and bank_ueberweis are bool? and allow
 * null. A new instance has Status Neu, enum value 0, and bank_editdat is DateTime.MinValue until
 * set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle bank.
    /// </summary>
    public class Bank : IAbbildung
    {
        public byte bank_mandant { get; set; }

        public int bank_key_bank { get; set; }

        public int bank_bank { get; set; }

        public string bank_bez { get; set; }

        public string bank_blz { get; set; }

        public string bank_konto { get; set; }

        public string bank_fibukto { get; set; }

        public string bank_memo { get; set; }

        public bool? bank_scheck { get; set; }

        public bool? bank_ueberweis { get; set; }

        public string bank_ibank { get; set; }

        public short bank_editor { get; set; }

        public DateTime bank_editdat { get; set; }

        public byte bank_typ { get; set; }

        /// <summary>
        /// Unlike bank_editor and bank_editdat, bank_deleditor and bank_deldat are nullable and
        /// stay null until assigned.
        /// </summary>
        public short? bank_deleditor { get; set; }

        public DateTime? bank_deldat { get; set; }

        public string bank_iban { get; set; }

        public string bank_swift_bic { get; set; }

        public string bank_kreditkarten_inhaber { get; set; }

        public string bank_kreditkarten_nummer { get; set; }

        public DateTime? bank_kreditkarten_gueltig_bis { get; set; }

        public ElementStatus Status { get; set; }
    }
}

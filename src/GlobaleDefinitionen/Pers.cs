/*
 * Besides the pers_ columns, the same flat object carries spra_bez, the prae_ values, benu_login
 * and the fili_ values. Most properties are nullable, so null stays distinct from 0, false or a
 * real date. Only pers_mandant, pers_key_pers, pers_pers, pers_editor, pers_editdat and
 * pers_anlagedatum are value types that always hold a value.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle pers.
    /// </summary>
    public class Pers : IAbbildung
    {
        public string spra_bez { get; set; }

        public string prae_bez { get; set; }

        public DateTime? prae_ab { get; set; }

        public DateTime? prae_bis { get; set; }

        public string benu_login { get; set; }

        public decimal? fili_fili { get; set; }

        public string fili_kurz { get; set; }

        public byte pers_mandant { get; set; }

        public int pers_key_pers { get; set; }

        public int? pers_key_fili { get; set; }

        public string pers_spr { get; set; }

        /// <summary>
        /// pers_pers is a decimal while pers_key_pers is an int, and the two are separate values.
        /// </summary>
        public decimal pers_pers { get; set; }

        public string pers_kurz { get; set; }

        public short? pers_userid { get; set; }

        public DateTime? pers_geb { get; set; }

        public decimal? pers_arbstd { get; set; }

        public decimal? pers_gehalt { get; set; }

        public string pers_memo { get; set; }

        public DateTime? pers_eintr_datum { get; set; }

        public DateTime? pers_austr_datum { get; set; }

        /// <summary>
        /// A bool? has three states: true, false and null. Code that reads it must choose what null
        /// means, for example with GetValueOrDefault(), which yields false.
        /// </summary>
        public bool? pers_kassierer { get; set; }

        public short pers_editor { get; set; }

        public DateTime pers_editdat { get; set; }

        public decimal? pers_kostfaktor { get; set; }

        /// <summary>
        /// Unlike pers_deldat, this date is non-nullable, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime pers_anlagedatum { get; set; }

        public short? pers_deleditor { get; set; }

        public DateTime? pers_deldat { get; set; }

        public string pers_praemie { get; set; }

        public DateTime? pers_praedat { get; set; }

        /// <summary>
        /// The pers_kr_ flags are nullable too, so each can be true, false or unset.
        /// </summary>
        public bool? pers_kr_bonstorno { get; set; }

        public bool? pers_kr_ekpreise { get; set; }

        public bool? pers_kr_editanmeldung { get; set; }

        public bool? pers_kr_gutschrift { get; set; }

        public bool? pers_kr_tagesabschluss { get; set; }

        public string pers_kr_passwort { get; set; }

        public bool? pers_admin_absta { get; set; }

        public ElementStatus Status { get; set; }
    }
}

/*
 * Benu carries one row as settable properties, and nothing here checks its values. A new instance
 * has Status Neu, enum value 0, and both benu_editdat and benu_anlagedatum are DateTime.MinValue
 * until set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle benu.
    /// </summary>
    public class Benu : IAbbildung
    {
        public short benu_userid { get; set; }

        public byte benu_recordtyp { get; set; }

        public string benu_login { get; set; }

        public string benu_passwort { get; set; }

        public short benu_editor { get; set; }

        public DateTime benu_editdat { get; set; }

        public DateTime benu_anlagedatum { get; set; }

        /// <summary>
        /// Unlike the editor and edit-date pair, benu_deleditor and benu_deldat are nullable and
        /// stay null until assigned.
        /// </summary>
        public short? benu_deleditor { get; set; }

        public DateTime? benu_deldat { get; set; }

        public string benu_domainlogin { get; set; }

        public string benu_sprache { get; set; }

        public string benu_web_passwort { get; set; }

        public string benu_name { get; set; }

        public string benu_email { get; set; }

        public string benu_telefon { get; set; }

        public string spra_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}

/*
 * Holds one mkto row as settable properties, with no logic tying its fields together.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle mkto.
    /// </summary>
    public class Mkto : IAbbildung
    {
        public byte mkto_mandant { get; set; }

        public int mkto_key_mkto { get; set; }

        public string mkto_mkto { get; set; }

        public string mkto_bez { get; set; }

        public string mkto_name { get; set; }

        public string mkto_adresse { get; set; }

        public string mkto_server { get; set; }

        public int mkto_port { get; set; }

        public string mkto_login { get; set; }

        public string mkto_passwort { get; set; }

        /// <summary>
        /// A separate field from mkto_passwort; nothing in this class derives one from the other.
        /// </summary>
        public string mkto_passwort_entschluesselt { get; set; }

        public string mkto_client_id { get; set; }

        public byte mkto_ssl_tls { get; set; }

        /// <summary>
        /// A raw byte; MailserverVerbindungsArt and MkTo_Mailserververbindungsart are both byte
        /// enums documented for this column, agreeing on 0 as Smtp but naming 1 and 2 differently.
        /// </summary>
        public byte mkto_mailserververbindungsart { get; set; }

        public bool mkto_loeschen { get; set; }

        public string mkto_format { get; set; }

        public short mkto_editor { get; set; }

        public DateTime mkto_editdat { get; set; }

        public string mkto_empfaenger { get; set; }

        public string mkto_kopie_adresse { get; set; }

        public string mkto_token { get; set; }

        /// <summary>
        /// Nullable, so it can be null while mkto_token holds a value.
        /// </summary>
        public DateTime? mkto_token_ablaufdatum { get; set; }

        public int mkto_session_max_email { get; set; }

        public ElementStatus Status { get; set; }
    }
}

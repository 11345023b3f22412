/*
 * Holds one kdap row: name, position, mail and phone linked to kdap_key_kund, plus a main-contact
 * flag. The delete editor and delete date are nullable, unlike the non-nullable edit stamp.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle kdap.
    /// </summary>
    public class Kdap : IAbbildung
    {
        public byte kdap_mandant { get; set; }

        public int kdap_key_kund { get; set; }

        public int kdap_key_kdap { get; set; }

        public string kdap_name { get; set; }

        public string kdap_position { get; set; }

        public string kdap_mail { get; set; }

        public string kdap_telefon { get; set; }

        public bool kdap_hauptansprechpartner { get; set; }

        public short kdap_editor { get; set; }

        public DateTime kdap_editdat { get; set; }

        public short? kdap_deleditor { get; set; }

        public DateTime? kdap_deldat { get; set; }

        public ElementStatus Status { get; set; }
    }
}

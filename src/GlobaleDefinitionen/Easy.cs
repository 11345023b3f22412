/*
 * Easy carries data only. Its three fields ending in _prozent are short, and nothing keeps them
 * within 0 to 100. A new instance has Status Neu, enum value 0, and easy_editdat is
 * DateTime.MinValue until set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle easy.
    /// </summary>
    public class Easy : IAbbildung
    {
        public int easy_key_easy { get; set; }

        public string easy_bezeichnung { get; set; }

        public string easy_warengrp { get; set; }

        public short anteil_standardware_prozent { get; set; }

        public short bestand_aenderung_prozent { get; set; }

        public short vororder_limit_prozent { get; set; }

        public short sortiment_groesse { get; set; }

        public byte easy_mandant { get; set; }

        public short easy_editor { get; set; }

        public DateTime easy_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}

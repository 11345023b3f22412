/*
 * Holds one mans row as settable properties, with text fields of other prefixes first and the
 * mans_ columns after. Each leading field matches a mans_ field by name: vere_bez with
 * mans_verein, spra_bez with mans_spr, land_bez with mans_land, the two waer_bez_ fields with
 * mans_hauswaer and mans_waer2, and mand_kurz with mans_mandant.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle mans.
    /// </summary>
    public class Mans : IAbbildung
    {
        public string vere_bez { get; set; }

        public string spra_bez { get; set; }

        public string land_bez { get; set; }

        public string waer_bez_hauswaer { get; set; }

        public string waer_bez_waer2 { get; set; }

        public string mand_kurz { get; set; }

        public byte mans_mandant { get; set; }

        public decimal? mans_aufs { get; set; }

        public string mans_ettyp { get; set; }

        public string mans_land { get; set; }

        public string mans_spr { get; set; }

        public string mans_verein { get; set; }

        public string mans_mitg { get; set; }

        public string mans_kdwinwa { get; set; }

        public string mans_ust_ident { get; set; }

        public string mans_memo { get; set; }

        public string mans_hauswaer { get; set; }

        public string mans_waer2 { get; set; }

        public short mans_editor { get; set; }

        public DateTime mans_editdat { get; set; }

        public string mans_ilnummer { get; set; }

        public string mans_brief_sitz { get; set; }

        public string mans_brief_amtsgericht { get; set; }

        public string mans_brief_hr_nummer { get; set; }

        public string mans_brief_geschf { get; set; }

        /// <summary>
        /// The int mans_key_mans is a separate key from the byte mans_mandant, which caps at 255.
        /// </summary>
        public int mans_key_mans { get; set; }

        public int? mans_brief_banknr { get; set; }

        public short? mans_brief_ansart { get; set; }

        public string mans_brief_swiftadresse { get; set; }

        public string mans_brief_firmenlogo { get; set; }

        public string mans_steuernummer { get; set; }

        public string mans_betriebsfa { get; set; }

        /// <summary>
        /// Both panel dates are nullable, so either bound can be missing.
        /// </summary>
        public DateTime? mans_panel_datum_ab { get; set; }

        public DateTime? mans_panel_datum_bis { get; set; }

        /// <summary>
        /// A string, not a DateTime, so nothing in this class checks its format.
        /// </summary>
        public string mans_ende_geschaeftsjahr { get; set; }

        public string mans_vertriebskundennr { get; set; }

        public decimal mans_deco_concernid { get; set; }

        public string mans_edi_kundennr { get; set; }

        public short? mans_ansart_retoure { get; set; }

        /// <summary>
        /// The three mans_gwv_ amounts are non-nullable decimals, so a new instance reads 0 for
        /// each, while mans_gwv_redgru is a string.
        /// </summary>
        public decimal mans_gwv_betrag { get; set; }

        public decimal mans_gwv_rabatt_prozent { get; set; }

        public decimal mans_gwv_rabatt_reduziert_prozent { get; set; }

        public string mans_gwv_redgru { get; set; }

        public ElementStatus Status { get; set; }
    }
}

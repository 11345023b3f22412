/*
 * Holds one lief row as plain settable properties with no logic. Besides the lief_ columns, it
 * carries text fields with other prefixes (land_bez, spra_bez, waer_bez, vere_bez, prae_bez,
 * risi_bez, trmk_bez, the mkto_, edem_ and adre_ fields), each beside the lief_ field it matches
 * by name. Nullable types mark the fields that can be absent; non-nullable ones read 0, false or
 * DateTime.MinValue on a new instance.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle lief.
    /// </summary>
    public class Lief : IAbbildung
    {
        /// <summary>
        /// lief_lief_bevorzugt (decimal?) and lief_key_lief_bevorzugt (int?) mirror the pair
        /// lief_lief and lief_key_lief, but both can be null.
        /// </summary>
        public decimal? lief_lief_bevorzugt { get; set; }

        public string lief_kurz_bevorzugt { get; set; }

        public byte lief_mandant { get; set; }

        /// <summary>
        /// The int lief_key_lief and the decimal lief_lief are two separate identifiers; LiefSuche
        /// carries both with the same types.
        /// </summary>
        public int lief_key_lief { get; set; }

        public string lief_land { get; set; }

        public string lief_spr { get; set; }

        public string lief_verein { get; set; }

        public decimal lief_lief { get; set; }

        public string lief_kurz { get; set; }

        public decimal? lief_konz { get; set; }

        public string lief_memo { get; set; }

        public decimal? lief_mime { get; set; }

        public decimal? lief_miwe { get; set; }

        /// <summary>
        /// lief_vpe1 to lief_vpe6 are six independent nullable decimals; nothing in this class
        /// orders or fills them.
        /// </summary>
        public decimal? lief_vpe1 { get; set; }

        public decimal? lief_vpe2 { get; set; }

        public decimal? lief_vpe3 { get; set; }

        public decimal? lief_vpe4 { get; set; }

        public decimal? lief_vpe5 { get; set; }

        public decimal? lief_vpe6 { get; set; }

        public string lief_kunr { get; set; }

        public string lief_ust_ident { get; set; }

        public decimal? lief_aufs { get; set; }

        public bool? lief_retz { get; set; }

        public string lief_waer { get; set; }

        public string lief_risiko { get; set; }

        public string lief_lbed { get; set; }

        public string lief_zbed { get; set; }

        public string lief_passwort { get; set; }

        public decimal? lief_liefver_nr { get; set; }

        public string lief_liefzis_nr { get; set; }

        public short lief_editor { get; set; }

        public DateTime lief_editdat { get; set; }

        public string lief_ilnummer { get; set; }

        public bool? lief_direktliefer { get; set; }

        public DateTime lief_anlagedatum { get; set; }

        public short? lief_deleditor { get; set; }

        public DateTime? lief_deldat { get; set; }

        public string lief_praemie { get; set; }

        public DateTime? lief_praedat { get; set; }

        public DateTime? lief_panel_offen_datum_ab { get; set; }

        public DateTime? lief_panel_offen_datum_bis { get; set; }

        public bool? lief_edi_artikelanlage { get; set; }

        /// <summary>
        /// A byte rather than a bool?, like lief_edi_transferart, so it reads 0 until set and can
        /// hold values 0 to 255.
        /// </summary>
        public byte lief_edi_bemerkungsfeld { get; set; }

        public bool? lief_edi_teilnahme { get; set; }

        public bool? lief_edi_modbest_tausch { get; set; }

        public byte lief_edi_transferart { get; set; }

        public string lief_edi_server1 { get; set; }

        public string lief_edi_server2 { get; set; }

        public string lief_edi_login { get; set; }

        public string lief_edi_password_private { get; set; }

        public string lief_edi_password_public { get; set; }

        public string lief_edi_format { get; set; }

        public string lief_edi_pfad_order { get; set; }

        public string lief_edi_pfad_kataloge { get; set; }

        public string lief_edi_pfad_bilder { get; set; }

        public int lief_valuta { get; set; }

        public byte lief_farbe_uebernehmen { get; set; }

        public string lief_edi_keine_zuordnung { get; set; }

        public decimal? lief_edem_abse { get; set; }

        public decimal? lief_edem_empf { get; set; }

        public bool? lief_gh { get; set; }

        public string lief_trademark { get; set; }

        public bool? lief_rechkontrol_aktiv { get; set; }

        /// <summary>
        /// lief_mit_vertrauenslimit is a non-nullable bool beside the nullable decimal
        /// lief_vertrauenslimit, so the flag can be false while a limit value is still stored.
        /// </summary>
        public bool lief_mit_vertrauenslimit { get; set; }

        public decimal? lief_vertrauenslimit { get; set; }

        public short? lief_ansart_retoure { get; set; }

        public string lief_retouren_konditionen { get; set; }

        /// <summary>
        /// lief_retouren_filialweise and lief_retouren_mwst are non-nullable, so a new instance
        /// holds false and 0 here.
        /// </summary>
        public bool lief_retouren_filialweise { get; set; }

        public short lief_retouren_mwst { get; set; }

        public int? lief_key_lief_bevorzugt { get; set; }

        public decimal? lief_mbw { get; set; }

        public string lief_ek_abwicklung { get; set; }

        public bool lief_edi_abrufart { get; set; }

        /// <summary>
        /// The two nullable mkto keys pair by name with mkto_versand_bez and mkto_abruf_bez further
        /// down.
        /// </summary>
        public int? lief_key_mkto_versand { get; set; }

        public int? lief_key_mkto_abruf { get; set; }

        public string land_bez { get; set; }

        public string spra_bez { get; set; }

        public string waer_bez { get; set; }

        public string vere_bez { get; set; }

        public string prae_bez { get; set; }

        /// <summary>
        /// prae_ab and prae_bis are both nullable, so either end can be missing.
        /// </summary>
        public DateTime? prae_ab { get; set; }

        public DateTime? prae_bis { get; set; }

        public string risi_bez { get; set; }

        public string trmk_bez { get; set; }

        public string adre_gln { get; set; }

        public string mkto_versand_bez { get; set; }

        public string mkto_abruf_bez { get; set; }

        public string edem_absender_bez { get; set; }

        public string edem_empfaenger_bez { get; set; }

        public string adre_email { get; set; }

        public ElementStatus Status { get; set; }
    }
}

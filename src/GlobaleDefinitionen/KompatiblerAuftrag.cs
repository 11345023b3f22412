/*
 * Combines order header fields such as bkop_bestnr, bkop_Auftragsnr and the memo with the totals
 * Menge, EK_Netto and Vk_Wert and with the labels sais_bez, beig_bez and fili_kurz. Delivery
 * branch and season are nullable, so an order may have neither.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Auftrag des Lieferanten ohne Wareneingang mit seinen Summen über die Positionen.
    /// </summary>
    public class KompatiblerAuftrag : IAbbildung
    {
        public int bkop_bestnr { get; set; }

        public string bkop_Auftragsnr { get; set; }

        public string bkop_memo { get; set; }

        public decimal Menge { get; set; }

        public decimal EK_Netto { get; set; }

        public decimal Vk_Wert { get; set; }

        public string sais_bez { get; set; }

        public string beig_bez { get; set; }

        public string bkop_beig { get; set; }

        public DateTime bkop_editdat { get; set; }

        public bool bkop_vk_update { get; set; }

        public int? bkop_key_fili_Lieferort { get; set; }

        public string fili_kurz { get; set; }

        public int bkop_key_vert { get; set; }

        public short? bkop_key_saison { get; set; }

        public bool bkop_filialauftrag { get; set; }

        public bool bkop_vorl_auftrag { get; set; }

        public ElementStatus Status { get; set; }
    }
}

/*
 * BLSortiment carries data only: key fields, text fields in grps_ and ref_grps_ pairs, and four
 * int quantity counts. Nothing computes or checks the values, and data_pos_ref, being a byte,
 * holds 0 to 255.
 */
namespace GlobaleDefinitionen
{
    public class BLSortiment
    {
        public int data_key_agru { get; set; }

        public byte data_key_aaus { get; set; }

        public int data_key_fili { get; set; }

        public byte data_pos_ref { get; set; }

        public string grps_druck { get; set; }

        public string grps_groesse { get; set; }

        public string ref_grps_druck { get; set; }

        public string ref_grps_groesse { get; set; }

        public string agru_gg { get; set; }

        public decimal fili_fili { get; set; }

        public int Bestand { get; set; }

        public int Umsatz { get; set; }

        public int Wareneingang { get; set; }

        public int OffeneDispo { get; set; }
    }
}

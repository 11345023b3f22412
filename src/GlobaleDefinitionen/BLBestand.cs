/*
 * BLBestand pairs the keys data_key_agru, data_key_aaus and data_key_fili with a Bestand count and
 * has no logic.
 */
namespace GlobaleDefinitionen
{
    public class BLBestand
    {
        public int data_key_agru { get; set; }

        public byte data_key_aaus { get; set; }

        public int data_key_fili { get; set; }

        public decimal fili_fili { get; set; }

        public int Bestand { get; set; }
    }
}

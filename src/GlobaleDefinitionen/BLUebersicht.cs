/*
 * BLUebersicht pairs KeyAgru, Jahr and Monat with int Vk and We values and has no logic.
 */
namespace GlobaleDefinitionen
{
    public class BLUebersicht
    {
        public int KeyAgru { get; set; }

        public int Jahr { get; set; }

        public int Monat { get; set; }

        public int Vk { get; set; }

        public int We { get; set; }
    }
}

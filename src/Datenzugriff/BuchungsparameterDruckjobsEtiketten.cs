/*
 * Carries the request values for one label print job and gives them value equality over all twelve
 * properties, so two requests with the same values compare equal and hash alike. Equals(object)
 * and the == and != operators all end in the typed Equals.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterDruckjobsEtiketten : IBuchungsparameterDruckjobsEtiketten, IEquatable<BuchungsparameterDruckjobsEtiketten>
    {
        public int      KeyAgru         { get; set; }
        public byte     KeyAaus         { get; set; }
        public int      KeyFili         { get; set; }
        public byte     PosRef          { get; set; }
        public decimal  Menge           { get; set; }
        public byte     BuchArt         { get; set; }
        public DateTime PreisDatum      { get; set; }
        public int      Aktion          { get; set; }
        public string   Ettyp           { get; set; }
        public int      DruckTyp        { get; set; }
        public int      MaxDjobNr       { get; set; }
        /// <summary>
        /// KeyKund is the only nullable property; two nulls compare equal, and a null adds 0 to the
        /// hash.
        /// </summary>
        public int?     KeyKund         { get; set; }

        public bool Equals(BuchungsparameterDruckjobsEtiketten other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Menge compares decimals by numeric value, so 1.0 equals 1.00. Ettyp uses ordinal
            // string comparison, where null equals only null. PreisDatum compares ticks only and
            // ignores DateTimeKind.
            return KeyAgru == other.KeyAgru && KeyAaus == other.KeyAaus && KeyFili == other.KeyFili && PosRef == other.PosRef && Menge == other.Menge && BuchArt == other.BuchArt && PreisDatum.Equals(other.PreisDatum) && Aktion == other.Aktion && string.Equals(Ettyp, other.Ettyp) && DruckTyp == other.DruckTyp && MaxDjobNr == other.MaxDjobNr && KeyKund == other.KeyKund;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type check keeps an instance of a subclass from equalling an instance of
            // this class, and it means the cast that follows cannot fail.
            return obj.GetType() == GetType() && Equals((BuchungsparameterDruckjobsEtiketten) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each step multiplies by 397 and XORs in the next field, and overflow wraps
                // inside the unchecked block. For KeyAgru 5 and KeyAaus 2, the first step gives 5
                // * 397 = 1985, then 1985 ^ 2 = 1987. Setting any property changes the hash.
                var hashCode = KeyAgru;
                hashCode = (hashCode * 397) ^ KeyAaus.GetHashCode();
                hashCode = (hashCode * 397) ^ KeyFili;
                hashCode = (hashCode * 397) ^ PosRef.GetHashCode();
                hashCode = (hashCode * 397) ^ Menge.GetHashCode();
                hashCode = (hashCode * 397) ^ BuchArt.GetHashCode();
                hashCode = (hashCode * 397) ^ PreisDatum.GetHashCode();
                hashCode = (hashCode * 397) ^ Aktion;
                hashCode = (hashCode * 397) ^ (Ettyp != null ? Ettyp.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ DruckTyp;
                hashCode = (hashCode * 397) ^ MaxDjobNr;
                hashCode = (hashCode * 397) ^ KeyKund.GetHashCode();
                return hashCode;
            }
        }

        public static bool operator ==(BuchungsparameterDruckjobsEtiketten left, BuchungsparameterDruckjobsEtiketten right)
        {
            // object.Equals returns true for two nulls or for the same reference and false if only
            // one side is null; otherwise it calls the Equals(object) override. Using == here
            // would call this operator again.
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterDruckjobsEtiketten left, BuchungsparameterDruckjobsEtiketten right)
        {
            return !Equals(left, right);
        }
    }
}

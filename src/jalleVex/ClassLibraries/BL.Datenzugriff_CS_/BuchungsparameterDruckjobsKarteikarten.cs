/*
 * Four-field parameter object with value equality: the typed Equals, Equals(object) and
 * GetHashCode all use KeyAgru, KeyAaus, MaxDjobNr and DruckTyp, and the operators route through
 * object.Equals to handle null operands.
 */
using System;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterDruckjobsKarteikarten : IBuchungsparameterDruckjobsKarteikarten, IEquatable<BuchungsparameterDruckjobsKarteikarten>
    {
        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public int MaxDjobNr { get; set; }
        public int DruckTyp { get; set; }

        public bool Equals(BuchungsparameterDruckjobsKarteikarten other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return KeyAgru == other.KeyAgru && KeyAaus == other.KeyAaus && MaxDjobNr == other.MaxDjobNr && DruckTyp == other.DruckTyp;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires matching runtime types, so through this overload a derived instance is
            // never equal to a base instance.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((BuchungsparameterDruckjobsKarteikarten) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Example with KeyAgru 1, KeyAaus 2 and the rest 0: 1 * 397 = 397, 397 ^ 2 = 399,
                // 399 * 397 = 158403, 158403 * 397 = 62885991, since XOR with 0 changes nothing
                // and a byte hashes to its own value.
                var hashCode = KeyAgru;
                hashCode = (hashCode*397) ^ KeyAaus.GetHashCode();
                hashCode = (hashCode*397) ^ MaxDjobNr;
                hashCode = (hashCode*397) ^ DruckTyp;
                return hashCode;
            }
        }

        public static bool operator ==(BuchungsparameterDruckjobsKarteikarten left, BuchungsparameterDruckjobsKarteikarten right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterDruckjobsKarteikarten left, BuchungsparameterDruckjobsKarteikarten right)
        {
            return !Equals(left, right);
        }
    }
}

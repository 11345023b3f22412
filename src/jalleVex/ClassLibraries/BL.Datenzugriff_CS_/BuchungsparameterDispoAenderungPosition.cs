/*
 * Position with value equality over all nine fields; BuchungsparameterDispoAenderung finds
 * matching positions through Contains, so this Equals decides when two position lists count as
 * equal. The typed Equals, Equals(object) and GetHashCode cover the same fields, so equal
 * positions hash alike, and the operators pass through object.Equals to handle null operands.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterDispoAenderungPosition : IEquatable<BuchungsparameterDispoAenderungPosition>
    {
        public int KeyFili { get; set; }
        public byte PosRef { get; set; }
        public decimal EkLief { get; set; }
        public decimal Kurs { get; set; }
        public decimal EkNetto { get; set; }
        public decimal EkBrutto { get; set; }
        public decimal EkKosten { get; set; }
        public decimal VkSollBrutto { get; set; }
        public int? KeyPrak { get; set; }

        public bool Equals(BuchungsparameterDispoAenderungPosition other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Decimal fields compare by numeric value, so 1.0m equals 1.00m; a null KeyPrak equals
            // only null, not 0.
            return KeyFili == other.KeyFili 
                && PosRef == other.PosRef 
                && EkLief == other.EkLief 
                && Kurs == other.Kurs 
                && EkNetto == other.EkNetto 
                && EkBrutto == other.EkBrutto 
                && EkKosten == other.EkKosten 
                && VkSollBrutto == other.VkSollBrutto 
                && KeyPrak == other.KeyPrak;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact runtime types must match, so through this overload an instance of a
            // derived class never equals a plain instance.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((BuchungsparameterDispoAenderungPosition) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each step multiplies the running hash by 397 and XORs in the next field;
                // unchecked makes overflow wrap instead of throwing, and a null KeyPrak adds 0.
                var hashCode = KeyFili;
                hashCode = (hashCode*397) ^ PosRef.GetHashCode();
                hashCode = (hashCode*397) ^ EkLief.GetHashCode();
                hashCode = (hashCode*397) ^ Kurs.GetHashCode();
                hashCode = (hashCode*397) ^ EkNetto.GetHashCode();
                hashCode = (hashCode*397) ^ EkBrutto.GetHashCode();
                hashCode = (hashCode*397) ^ EkKosten.GetHashCode();
                hashCode = (hashCode*397) ^ VkSollBrutto.GetHashCode();
                hashCode = (hashCode*397) ^ KeyPrak.GetHashCode();
                return hashCode;
            }
        }

        public static bool operator ==(BuchungsparameterDispoAenderungPosition left, BuchungsparameterDispoAenderungPosition right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterDispoAenderungPosition left, BuchungsparameterDispoAenderungPosition right)
        {
            return !Equals(left, right);
        }
    }
}

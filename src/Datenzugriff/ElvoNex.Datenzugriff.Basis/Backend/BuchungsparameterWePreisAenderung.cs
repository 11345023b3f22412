/*
 * Value object for one position of a price change, holding a branch key, a position reference,
 * purchase and sale price fields, and a KeyWpag key. Equality and the hash both cover all nine
 * properties, so equal positions collapse in sets and dictionary keys. ToString lists the same
 * nine values.
 */
using System;

namespace ElvoNex.Datenzugriff
{
   public class BuchungsparameterWePreisAenderungPosition : IEquatable<BuchungsparameterWePreisAenderungPosition>
    {
       public  int KeyFili { get; set; }
                      /// <summary>
                      /// As a byte, PosRef is limited to 0–255.
                      /// </summary>
                      public  byte PosRef { get; set; }
                  
                       public  decimal EkLief { get; set; }
       
                         public  decimal Kurs { get; set; }
          
                       public  decimal EkNetto { get; set; }
        
                      public  decimal EkBrutto { get; set; }
       
                      public  decimal EkKosten { get; set; }
      
                              public  decimal VkSollBrutto { get; set; }
       
                     public  int KeyWpag { get; set; }
      
                  
        public override string ToString()
        {
            return string.Format("KeyFili: {0}, PosRef: {1}, EkLief: {2}, Kurs: {3}, EkNetto: {4}, EkBrutto: {5}, EkKosten: {6}, VkSollBrutto: {7}  KeyWpag: {8}", KeyFili, PosRef, EkLief, Kurs, EkNetto, EkBrutto, EkKosten, VkSollBrutto, KeyWpag);
        }

        public bool Equals(BuchungsparameterWePreisAenderungPosition other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Decimal == compares numeric value, so 1.0m equals 1.00m. Their GetHashCode values
            // also match, which keeps the hash consistent with this comparison.
            return KeyFili == other.KeyFili && PosRef == other.PosRef && EkLief == other.EkLief && Kurs == other.Kurs && EkNetto == other.EkNetto && EkBrutto == other.EkBrutto && EkKosten == other.EkKosten && VkSollBrutto == other.VkSollBrutto && KeyWpag == other.KeyWpag;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The exact type check keeps a derived instance from ever equalling a base one.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return Equals((BuchungsparameterWePreisAenderungPosition) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each step multiplies by 397 and XORs in the next field, and unchecked lets the
                // product wrap. For example, KeyFili 1 and PosRef 2 give 1*397 = 397, then 397 ^ 2
                // = 399.
                int hashCode = KeyFili;
                hashCode = (hashCode * 397) ^ PosRef.GetHashCode();
                hashCode = (hashCode * 397) ^ EkLief.GetHashCode();
                hashCode = (hashCode * 397) ^ Kurs.GetHashCode();
                hashCode = (hashCode * 397) ^ EkNetto.GetHashCode();
                hashCode = (hashCode * 397) ^ EkBrutto.GetHashCode();
                hashCode = (hashCode * 397) ^ EkKosten.GetHashCode();
                hashCode = (hashCode * 397) ^ VkSollBrutto.GetHashCode();
                // The int key is XORed in directly, serving as its own hash.
                hashCode = (hashCode * 397) ^ KeyWpag;
                return hashCode;
            }
        }

        public static bool operator ==(BuchungsparameterWePreisAenderungPosition left, BuchungsparameterWePreisAenderungPosition right)
        {
            // The static object.Equals handles null operands before calling the override.
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterWePreisAenderungPosition left, BuchungsparameterWePreisAenderungPosition right)
        {
            return !Equals(left, right);
        }
    }
}

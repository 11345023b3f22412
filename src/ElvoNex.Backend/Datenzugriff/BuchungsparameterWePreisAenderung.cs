/*
 * Carries three keys and a position list and gives them value equality in which the positions
 * count as a set. Equals checks the keys first and compares the positions in both directions only
 * when the keys match. GetHashCode ignores order and repeats in the list, which keeps it
 * consistent with that comparison.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterWePreisAenderung : IBuchungsparameterWePreisAenderung, IEquatable<BuchungsparameterWePreisAenderung>
    {
        public Int32 KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public Int32 KeyWkop { get; set; }
        public IList<BuchungsparameterWePreisAenderungPosition> Positionen { get; set; }

        public bool Equals(BuchungsparameterWePreisAenderung other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return KeyAgru == other.KeyAgru && KeyAaus == other.KeyAaus && KeyWkop == other.KeyWkop
                && _VergleichePositionen(other);
        }

        /// <summary>
        /// Each list must contain every element of the other, so order and counts are ignored: [a,
        /// a, b] equals [b, a]. Contains decides membership through the position type's own
        /// equality.
        /// </summary>
        private bool _VergleichePositionen(BuchungsparameterWePreisAenderung other)
        {
            if (Positionen.All(other.Positionen.Contains))
            {
                return other.Positionen.All(Positionen.Contains);
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((BuchungsparameterWePreisAenderung)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = KeyAgru;
                hashCode = (hashCode * 397) ^ KeyAaus.GetHashCode();
                hashCode = (hashCode * 397) ^ KeyWkop;
                // Distinct followed by XOR makes [a, b], [b, a] and [a, a, b] hash alike, which
                // matches the set comparison above; a null list contributes 0.
                hashCode = (hashCode * 397) ^ (Positionen != null ? Positionen.Distinct().Aggregate(0, (h, p) => h ^ (p != null ? p.GetHashCode() : 0)) : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Static object.Equals returns true for two nulls and false when only one operand is null;
        /// otherwise it calls the virtual Equals.
        /// </summary>
        public static bool operator ==(BuchungsparameterWePreisAenderung left, BuchungsparameterWePreisAenderung right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterWePreisAenderung left, BuchungsparameterWePreisAenderung right)
        {
            return !Equals(left, right);
        }
    }
}

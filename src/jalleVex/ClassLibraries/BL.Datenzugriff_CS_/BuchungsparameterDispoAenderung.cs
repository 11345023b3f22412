/*
 * Gives a bundle of key fields, a Waehrung string and a list of positions value equality. Equals
 * checks the scalar fields first and only then compares Positionen as sets through
 * _VergleichePositionen, which relies on the positions' own Equals; GetHashCode mirrors that with
 * an order-independent position hash. The == and != operators route through object.Equals, which
 * handles null operands before the typed Equals runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Backend.Basis;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterDispoAenderung : IBuchungsparameterDispoAenderung, IEquatable<BuchungsparameterDispoAenderung>
    {
        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public int BestNr { get; set; }
        public int LfdNr { get; set; }
        public string Waehrung { get; set; }
        public IList<BuchungsparameterDispoAenderungPosition> Positionen { get; set; }

        public bool Equals(BuchungsparameterDispoAenderung other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return BestNr == other.BestNr
                   && KeyAaus == other.KeyAaus
                   && KeyAgru == other.KeyAgru
                   && LfdNr == other.LfdNr
                   && string.Equals(Waehrung, other.Waehrung)
                   && _VergleichePositionen(other);
        }

        /// <summary>
        /// Checks containment both ways, so order and repeats are ignored: [A, A, B] matches [B,
        /// A]. Both lists must be non-null, or the call throws.
        /// </summary>
        private bool _VergleichePositionen(BuchungsparameterDispoAenderung other)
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
            if (obj.GetType() != this.GetType()) return false;
            return Equals((BuchungsparameterDispoAenderung) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = BestNr;
                hashCode = (hashCode*397) ^ KeyAaus.GetHashCode();
                hashCode = (hashCode*397) ^ KeyAgru;
                hashCode = (hashCode*397) ^ LfdNr;
                // Distinct before the XOR keeps duplicates from cancelling each other out, and XOR
                // ignores order, so [A, A, B] and [B, A] both hash to hash(A) ^ hash(B), which
                // matches Equals; a null list contributes 0.
                hashCode = (hashCode*397) ^ (Positionen != null ? Positionen.Distinct().Aggregate(0, (h, p) => h ^ (p != null ? p.GetHashCode() : 0)) : 0);
                hashCode = (hashCode*397) ^ (Waehrung != null ? Waehrung.GetHashCode() : 0);
                return hashCode;
            }
        }

        public static bool operator ==(BuchungsparameterDispoAenderung left, BuchungsparameterDispoAenderung right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterDispoAenderung left, BuchungsparameterDispoAenderung right)
        {
            return !Equals(left, right);
        }
    }
}

/*
 * Holds one booking result, with the branch keys VonKeyFiliale and AnKeyFiliale, item keys,
 * quantity, date, person, reference, a BuchungOk flag and Status, and gives it value equality.
 * Equals and GetHashCode cover the same eleven properties, and the hash mixes them in a fixed
 * order with multiplication by 397 and XOR. The == and != operators delegate to object.Equals, so
 * comparing with null never throws.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsrueckgabewertTransfereingang : IBuchungsrueckgabewert, IEquatable<BuchungsrueckgabewertTransfereingang>
    {
        public int VonKeyFiliale { get; set; }
        public int AnKeyFiliale { get; set; }
        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public byte PosRef { get; set; }
        public int Menge { get; set; }
        public DateTime? Buchungsdatum { get; set; }
        public int? KeyPers { get; set; }
        public string Referenz { get; set; }
        public bool? BuchungOk { get; set; }
        public decimal? Status { get; set; }

        /// <summary>
        /// Meant for display; nullable properties without a value show as empty text.
        /// </summary>
        public override string ToString()
        {
            return
                $"VonKeyFiliale {VonKeyFiliale} AnKeyFiliale {AnKeyFiliale} KeyAgru {KeyAgru} KeyAaus {KeyAaus} PosRef {PosRef} Menge {Menge}, Buchungsdatum {Buchungsdatum} KeyPers {KeyPers} Referenz {Referenz} BuchungOk {BuchungOk} Status {Status}";
        }

        /// <summary>
        /// Reference checks come first. The remaining comparisons treat two missing values as
        /// equal, while a missing BuchungOk differs from false and a missing Status differs from 0.
        /// </summary>
        public bool Equals(BuchungsrueckgabewertTransfereingang other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return VonKeyFiliale == other.VonKeyFiliale 
                && AnKeyFiliale == other.AnKeyFiliale 
                && KeyAgru == other.KeyAgru
                && KeyAaus == other.KeyAaus 
                && PosRef == other.PosRef 
                && Menge == other.Menge 
                && Buchungsdatum.Equals(other.Buchungsdatum)
                && KeyPers == other.KeyPers 
                && string.Equals(Referenz, other.Referenz)
                && BuchungOk.Equals(other.BuchungOk) 
                && Status == other.Status;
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
            // Because the runtime types must match exactly, an instance of a derived class never
            // equals an instance of this type.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((BuchungsrueckgabewertTransfereingang) obj);
        }
        
        public override int GetHashCode()
        {
            unchecked
            {
                // The order of fields shapes the result. With VonKeyFiliale 1 and AnKeyFiliale 2
                // the second step yields 397 ^ 2 = 399, and with 2 and 1 it yields 794 ^ 1 = 795.
                int hashCode = VonKeyFiliale;
                hashCode = (hashCode * 397) ^ AnKeyFiliale;
                hashCode = (hashCode * 397) ^ KeyAgru;
                hashCode = (hashCode * 397) ^ KeyAaus.GetHashCode();
                hashCode = (hashCode * 397) ^ PosRef.GetHashCode();
                hashCode = (hashCode * 397) ^ Menge;
                // Missing nullable values contribute 0, and the unchecked block allows the
                // multiplications to wrap around on overflow.
                hashCode = (hashCode * 397) ^ (Buchungsdatum.GetHashCode());
                hashCode = (hashCode * 397) ^ (KeyPers.GetHashCode());
                hashCode = (hashCode * 397) ^ (Referenz != null ? Referenz.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ BuchungOk.GetHashCode();
                hashCode = (hashCode * 397) ^ Status.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Two null operands are equal, a single null operand is unequal, and otherwise the typed
        /// Equals is called.
        /// </summary>
        public static bool operator ==(BuchungsrueckgabewertTransfereingang left, BuchungsrueckgabewertTransfereingang right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsrueckgabewertTransfereingang left, BuchungsrueckgabewertTransfereingang right)
        {
            return !Equals(left, right);
        }
    }
}

/*
 * Holds one position's keys KeyFili, PosRef, KeyAkez and KeyWpag plus the decimal amounts EkNetto,
 * EkBrutto, EkLief, EkKosten and Kurs. Equals and GetHashCode use the same six members, so equal
 * positions get equal hashes.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterDispoEkKonditionenPosition : IEquatable<BuchungsparameterDispoEkKonditionenPosition>
    {
        #region BuchungsparameterDispoEkKonditionen Members

        public int KeyFili { get; set; }
        public byte PosRef { get; set; }
        public decimal EkNetto { get; set; }
        public decimal EkBrutto { get; set; }
        public decimal EkLief { get; set; }
        public decimal EkKosten { get; set; }
        public decimal Kurs { get; set; }
        public int KeyAkez { get; set; }
        public int KeyWpag { get; set; }

        #endregion

        public override string ToString()
        {
            // EkLief, EkKosten and Kurs are left out of the text, just as they are left out of
            // equality.
            return string.Format("KeyFili {0} PosRef {1} EkNetto {2} EkBrutto {3} KeyAkez {4}, KeyWpag {5}", KeyFili, PosRef, EkNetto, EkBrutto, KeyAkez, KeyWpag);
        }

        public bool Equals(BuchungsparameterDispoEkKonditionenPosition other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Only six members count: two positions that differ only in EkLief, EkKosten or Kurs
            // are equal.
            return KeyFili == other.KeyFili && PosRef == other.PosRef && EkNetto == other.EkNetto && EkBrutto == other.EkBrutto && KeyAkez == other.KeyAkez && KeyWpag == other.KeyWpag;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact runtime type must match, so an instance of a derived class never equals an
            // instance of this class.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((BuchungsparameterDispoEkKonditionenPosition)obj);
        }

        public override int GetHashCode()
        {
            // Uses the same 397 multiply-and-XOR scheme over the six compared members; each
            // decimal contributes its own GetHashCode.
            int hashCode = KeyFili;
            hashCode = (hashCode * 397) ^ PosRef.GetHashCode();
            hashCode = (hashCode * 397) ^ EkNetto.GetHashCode();
            hashCode = (hashCode * 397) ^ EkBrutto.GetHashCode();
            hashCode = (hashCode * 397) ^ KeyAkez;
            hashCode = (hashCode * 397) ^ KeyWpag;
            return hashCode;
        }

    }
}

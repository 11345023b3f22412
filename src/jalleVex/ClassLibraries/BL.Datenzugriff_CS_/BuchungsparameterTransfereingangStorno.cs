/*
 * Parameter object whose Equals and GetHashCode cover only PcName, Lieferschein, StornoalsRetouren
 * and NegativerBestandErlaubt. There is no == operator, so == compares references while Equals
 * compares values.
 */
using System;
using System.Collections.Generic;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterTransfereingangStorno : IBuchungsparameterTransfereingangStorno, IEquatable<BuchungsparameterTransfereingangStorno>
    {
        public string PcName { get; set; }
        public byte Lieferschein { get; set; }
        public byte StornoalsRetouren { get; set; }
        public byte NegativerBestandErlaubt { get; set; }

        /// <summary>
        /// IstEmpfangStornoOhneTransferkonto and Positionen take no part in Equals or GetHashCode,
        /// so two instances that differ only in these compare equal and hash alike.
        /// </summary>
        public bool IstEmpfangStornoOhneTransferkonto { get; set; } 
        public IList<BuchungTransfereingangPosition> Positionen { get; set; }

        public bool Equals(BuchungsparameterTransfereingangStorno other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // string.Equals is null-safe and ordinal, so two null PcName values match.
            return string.Equals(PcName, other.PcName) && Lieferschein == other.Lieferschein && StornoalsRetouren == other.StornoalsRetouren && NegativerBestandErlaubt == other.NegativerBestandErlaubt;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((BuchungsparameterTransfereingangStorno) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A null PcName seeds the hash with 0; the remaining byte fields fold in as hash *
                // 397 ^ value, unchecked so that overflow wraps.
                var hashCode = (PcName != null ? PcName.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ Lieferschein.GetHashCode();
                hashCode = (hashCode*397) ^ StornoalsRetouren.GetHashCode();
                hashCode = (hashCode*397) ^ NegativerBestandErlaubt.GetHashCode();
                return hashCode;
            }
        }
    }
}

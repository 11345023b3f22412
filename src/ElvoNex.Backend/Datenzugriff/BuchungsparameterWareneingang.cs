/*
 * Holds the header data for a goods-receipt booking together with its list of positions, and gives
 * it value equality. Equals compares every property, comparing strings by ordinal value and the
 * positions through the IstGleich extension. GetHashCode mixes the same properties with a
 * multiply-by-397-and-XOR scheme and treats the positions as an unordered set. The object-typed
 * Equals requires the exact runtime type, so an instance of a derived class never equals an
 * instance of this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterWareneingang : IBuchungsparameterWareneingang, IEquatable<BuchungsparameterWareneingang>
    {
        public byte Mandant { get; set; }
        public Int32 Editor { get; set; }
        public Int32 KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public DateTime EingangsDatum { get; set; }
        public String LieferscheinNr { get; set; }
        public String RechnungsNr { get; set; }
        public DateTime? Rechnungsdatum { get; set; }
        public String TableName { get; set; }
        public Int32 DjLieferschein { get; set; }
        public String BkorReferenz { get; set; }
        public Int32 KeyPers { get; set; }
        public String Beig { get; set; }
        public Int32 Valuta { get; set; }
        public bool WeMengeGroesserDispoMengeErlaubt { get; set; }
        /// <summary>
        /// The list may hold repeated or reordered positions; the hash below counts each distinct
        /// position once and ignores its place in the list.
        /// </summary>
        public IList<IBuchungsparameterWareneingangPosition> Positionen { get; set; }

        /// <summary>
        /// Returns false for null and true at once for the same reference. It then compares all
        /// fifteen scalar properties before the positions, so the list comparison runs only when
        /// the whole header already matches.
        /// </summary>
        public bool Equals(BuchungsparameterWareneingang other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Static string.Equals treats two null strings as equal and a null string as unequal
            // to an empty one; a null Rechnungsdatum equals only another null.
            return Mandant == other.Mandant 
                && Editor == other.Editor 
                && KeyAgru == other.KeyAgru 
                && KeyAaus == other.KeyAaus
                && EingangsDatum.Equals(other.EingangsDatum) 
                && string.Equals(LieferscheinNr, other.LieferscheinNr) 
                && string.Equals(RechnungsNr, other.RechnungsNr)
                && Rechnungsdatum.Equals(other.Rechnungsdatum) 
                && string.Equals(TableName, other.TableName) 
                && DjLieferschein == other.DjLieferschein 
                && string.Equals(BkorReferenz, other.BkorReferenz) 
                && KeyPers == other.KeyPers
                && string.Equals(Beig, other.Beig) 
                && Valuta == other.Valuta 
                && WeMengeGroesserDispoMengeErlaubt.Equals(other.WeMengeGroesserDispoMengeErlaubt)
                && Positionen.IstGleich(other.Positionen);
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
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((BuchungsparameterWareneingang)obj);
        }
        
        public override int GetHashCode()
        {
            // unchecked lets the multiplications wrap around on overflow instead of throwing, even
            // when the project is built with overflow checking.
            unchecked
            {
                int hashCode = Mandant.GetHashCode();
                hashCode = (hashCode * 397) ^ Editor;
                hashCode = (hashCode * 397) ^ KeyAgru;
                hashCode = (hashCode * 397) ^ KeyAaus.GetHashCode();
                hashCode = (hashCode * 397) ^ EingangsDatum.GetHashCode();
                // Null strings contribute 0 instead of throwing, and the same pattern applies to
                // each nullable string below.
                hashCode = (hashCode * 397) ^ (LieferscheinNr != null ? LieferscheinNr.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (RechnungsNr != null ? RechnungsNr.GetHashCode() : 0);
                // A nullable DateTime hashes to 0 when it has no value.
                hashCode = (hashCode * 397) ^ Rechnungsdatum.GetHashCode();
                hashCode = (hashCode * 397) ^ (TableName != null ? TableName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ DjLieferschein;
                hashCode = (hashCode * 397) ^ (BkorReferenz != null ? BkorReferenz.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ KeyPers;
                hashCode = (hashCode * 397) ^ (Beig != null ? Beig.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Valuta;
                hashCode = (hashCode * 397) ^ WeMengeGroesserDispoMengeErlaubt.GetHashCode();
                // Positions are combined with XOR after Distinct, so order and repeats do not
                // change the value. For example, hashes 5 and 3 give 5 ^ 3 = 6 for both [a, b] and
                // [b, a], and [a, a] hashes like [a]. A null list and an empty list both
                // contribute 0.
                hashCode = (hashCode * 397) ^ (Positionen != null ? Positionen.Distinct().Aggregate(0, (h, p) => h ^ (p != null ? p.GetHashCode() : 0)) : 0);
                return hashCode;
            }
        }
    }
}

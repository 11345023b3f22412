/*
 * Position with value equality over PosRef, Menge, Bestellnummer, LaufendeNummer and Referenz. The
 * typed Equals, Equals(object) and GetHashCode use the same five fields, and the == and !=
 * operators pass through object.Equals so null operands are handled.
 */
using System;
using ElvoNex.Backend.Basis;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterDispoMinusPosition : IBuchungsparameterDispoMinusPosition, IEquatable<BuchungsparameterDispoMinusPosition>
    {
        public byte PosRef { get; set; }
        public int Menge { get; set; }
        public int Bestellnummer { get; set; }
        public int LaufendeNummer { get; set; }
        public string Referenz { get; set; }


        #region Vergleichsverhalten

        public bool Equals(BuchungsparameterDispoMinusPosition other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The static object.Equals on Referenz treats two nulls as equal and null versus a
            // string as unequal, then falls back to string equality, which is ordinal and
            // case-sensitive.
            return other.PosRef == PosRef
                    && other.Menge == Menge
                    && other.Bestellnummer == Bestellnummer
                    && other.LaufendeNummer == LaufendeNummer
                    && Equals(other.Referenz, Referenz);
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

            // Compares against the fixed type rather than GetType(), so any object whose runtime
            // type is not exactly this class, including a derived one, is unequal.
            if (obj.GetType() != typeof(BuchungsparameterDispoMinusPosition))
            {
                return false;
            }

            return Equals((BuchungsparameterDispoMinusPosition)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplication binds tighter than ^, so this folds the fields left to right:
                // PosRef 1 and Menge 2 give 1 * 397 ^ 2 = 399 before Bestellnummer is folded in.
                return (((PosRef.GetHashCode() * 397 ^ Menge)
                                              * 397 ^ Bestellnummer)
                                              * 397 ^ LaufendeNummer)
                                              * 397 ^ (Referenz != null ? Referenz.GetHashCode() : 0);
            }
        }

        public static bool operator == (BuchungsparameterDispoMinusPosition left, BuchungsparameterDispoMinusPosition right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterDispoMinusPosition left, BuchungsparameterDispoMinusPosition right)
        {
            return !Equals(left, right);
        }
        #endregion
    }
}

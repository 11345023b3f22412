/*
 * Parameter object with value equality over KeyIvod, KeyIvok and RabatteInArtikel; the typed
 * Equals, Equals(object) and GetHashCode use the same three fields, and == and != route through
 * object.Equals so null operands are handled.
 */
using System;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterUebernehmeRechnungspreise : IBuchungsparameterUebernehmeRechnungspreise, IEquatable<BuchungsparameterUebernehmeRechnungspreise>
    {
        public int KeyIvod { get; set; }
        public short KeyIvok { get; set; }
        public bool RabatteInArtikel { get; set; }

        public bool Equals(BuchungsparameterUebernehmeRechnungspreise other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return KeyIvod == other.KeyIvod && KeyIvok == other.KeyIvok && RabatteInArtikel.Equals(other.RabatteInArtikel);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact runtime types must match before the cast.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((BuchungsparameterUebernehmeRechnungspreise) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Example with KeyIvod 5, KeyIvok 0 and RabatteInArtikel true: 5 * 397 = 1985, XOR
                // with 0 stays 1985, 1985 * 397 = 788045, and XOR with true's hash of 1 gives
                // 788044.
                var hashCode = KeyIvod;
                hashCode = (hashCode*397) ^ KeyIvok.GetHashCode();
                hashCode = (hashCode*397) ^ RabatteInArtikel.GetHashCode();
                return hashCode;
            }
        }

        public static bool operator ==(BuchungsparameterUebernehmeRechnungspreise left, BuchungsparameterUebernehmeRechnungspreise right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterUebernehmeRechnungspreise left, BuchungsparameterUebernehmeRechnungspreise right)
        {
            return !Equals(left, right);
        }
    }
}

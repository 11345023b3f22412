/*
 * Parameter object with value equality over KeyIvod, KeyIvok and StringlisteKeyWezi; the typed
 * Equals, Equals(object) and GetHashCode agree on those three fields, and == and != route through
 * object.Equals so null operands are handled.
 */
using System;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterLoeseRechnungszuordnungenAuf : IBuchungsparameterLoeseRechnungszuordnungenAuf, IEquatable<BuchungsparameterLoeseRechnungszuordnungenAuf>
    {
        public int KeyIvod { get; set; }
        public short KeyIvok { get; set; }
        /// <summary>
        /// Compared and hashed as one whole string with ordinal rules, so any change in its
        /// characters or their order makes two instances unequal; null equals only null.
        /// </summary>
        public string StringlisteKeyWezi { get; set; }


        public bool Equals(BuchungsparameterLoeseRechnungszuordnungenAuf other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return KeyIvod == other.KeyIvod && KeyIvok == other.KeyIvok && string.Equals(StringlisteKeyWezi, other.StringlisteKeyWezi);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact runtime types must match before the cast.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((BuchungsparameterLoeseRechnungszuordnungenAuf) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = KeyIvod;
                hashCode = (hashCode*397) ^ KeyIvok.GetHashCode();
                // A null StringlisteKeyWezi contributes 0; the multiply-by-397 steps run
                // unchecked, so overflow wraps.
                hashCode = (hashCode*397) ^ (StringlisteKeyWezi != null ? StringlisteKeyWezi.GetHashCode() : 0);
                return hashCode;
            }
        }

        public static bool operator ==(BuchungsparameterLoeseRechnungszuordnungenAuf left, BuchungsparameterLoeseRechnungszuordnungenAuf right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterLoeseRechnungszuordnungenAuf left, BuchungsparameterLoeseRechnungszuordnungenAuf right)
        {
            return !Equals(left, right);
        }
    }
}

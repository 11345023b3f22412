/*
 * Position carrying a quantity, several decimal amounts, strings and optional keys, with value
 * equality across nineteen of its twenty properties. The typed Equals, Equals(object) and
 * GetHashCode list the same fields in the same order, which keeps equal positions hashing alike;
 * adding a property means extending all three together. The == and != operators go through
 * object.Equals, so null operands are handled before the typed Equals runs.
 */
using System;
using ElvoNex.Backend.Basis;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterDispoPlusPosition : IBuchungsparameterDispoPlusPosition, IEquatable<BuchungsparameterDispoPlusPosition>
    {
        public int KeyFili { get; set; }
        public byte PosRef { get; set; }
        public int Menge { get; set; }
        public decimal EkNetto { get; set; }
        public decimal EkBrutto { get; set; }
        public decimal VkAktBrutto { get; set; }
        public decimal VkSollBrutto { get; set; }
        public string FsName { get; set; }
        public int FsAnzahl { get; set; }
        public int FsMenge { get; set; }
        public decimal Kurs { get; set; }
        public decimal EkKosten { get; set; }
        public string Referenz { get; set; }
        public decimal EkLief { get; set; }
        public string FsBez { get; set; }
        public string FsEan { get; set; }
        public int KeyFiliLieferung { get; set; }
        public int? KeyPrak { get; set; }
        public int? KeyAkez { get; set; }
        /// <summary>
        /// Valuta appears in neither Equals nor GetHashCode, so two positions that differ only in
        /// Valuta compare equal and hash alike.
        /// </summary>
        public decimal Valuta { get; set; }

        public bool Equals(BuchungsparameterDispoPlusPosition other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The static string.Equals calls are null-safe and ordinal: two null strings match,
            // but null versus an empty string does not. Decimals compare by numeric value, and the
            // nullable keys match only when both are null or both hold the same number.
            return KeyFili == other.KeyFili
                   && PosRef == other.PosRef
                   && Menge == other.Menge
                   && EkNetto == other.EkNetto
                   && EkBrutto == other.EkBrutto
                   && VkAktBrutto == other.VkAktBrutto
                   && VkSollBrutto == other.VkSollBrutto
                   && string.Equals(FsName, other.FsName)
                   && FsAnzahl == other.FsAnzahl
                   && FsMenge == other.FsMenge
                   && Kurs == other.Kurs
                   && EkKosten == other.EkKosten
                   && string.Equals(Referenz, other.Referenz)
                   && EkLief == other.EkLief
                   && string.Equals(FsBez, other.FsBez)
                   && string.Equals(FsEan, other.FsEan)
                   && KeyFiliLieferung == other.KeyFiliLieferung
                   && KeyPrak == other.KeyPrak
                   && KeyAkez == other.KeyAkez;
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

            // Rejects objects of any other runtime type, including derived classes, before the
            // cast.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((BuchungsparameterDispoPlusPosition)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Folds each field into the running value as hash * 397 ^ field inside unchecked,
                // so overflow wraps instead of throwing; int fields are XORed directly, and null
                // strings or null keys contribute 0.
                int hashCode = KeyFili;
                hashCode = (hashCode * 397) ^ PosRef.GetHashCode();
                hashCode = (hashCode * 397) ^ Menge;
                hashCode = (hashCode * 397) ^ EkNetto.GetHashCode();
                hashCode = (hashCode * 397) ^ EkBrutto.GetHashCode();
                hashCode = (hashCode * 397) ^ VkAktBrutto.GetHashCode();
                hashCode = (hashCode * 397) ^ VkSollBrutto.GetHashCode();
                hashCode = (hashCode * 397) ^ (FsName != null ? FsName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ FsAnzahl;
                hashCode = (hashCode * 397) ^ FsMenge;
                hashCode = (hashCode * 397) ^ Kurs.GetHashCode();
                hashCode = (hashCode * 397) ^ EkKosten.GetHashCode();
                hashCode = (hashCode * 397) ^ (Referenz != null ? Referenz.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ EkLief.GetHashCode();
                hashCode = (hashCode * 397) ^ (FsBez != null ? FsBez.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (FsEan != null ? FsEan.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ KeyFiliLieferung;
                hashCode = (hashCode * 397) ^ KeyPrak.GetHashCode();
                hashCode = (hashCode * 397) ^ KeyAkez.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Routes through the static object.Equals, which returns true for two nulls and false for
        /// one null, and otherwise calls the overridden Equals.
        /// </summary>
        public static bool operator ==(BuchungsparameterDispoPlusPosition left, BuchungsparameterDispoPlusPosition right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterDispoPlusPosition left, BuchungsparameterDispoPlusPosition right)
        {
            return !Equals(left, right);
        }
    }
}

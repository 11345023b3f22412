/*
 * Describes one position of a goods-receipt booking, with its keys, a quantity and five decimal
 * amounts, and gives it value equality over all fifteen properties. ToString shows a subset of the
 * properties for display. Equals and GetHashCode use every property, so two positions are equal
 * only when all fifteen match.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterWareneingangPosition : IBuchungsparameterWareneingangPosition, IEquatable<BuchungsparameterWareneingangPosition>
    {
        public Int32 KeyFili { get; set; }
        public Int32 PosRef { get; set; }
        public Decimal Menge { get; set; }
        public Int32 BestNr { get; set; }
        public Int32 LfdNr { get; set; }
        public Int32? KeyFiliBst { get; set; }
        public Decimal EkNetto { get; set; }
        public Decimal EkBrutto { get; set; }
        public Decimal VkAkt { get; set; }
        public Decimal VkSoll { get; set; }
        public Decimal EkKosten { get; set; }
        public Int32 KeyDadk { get; set; }
        public Int32 KeyDadp { get; set; }
        public Int32? KeyVert { get; set; }
        public int KeyAkez { get; set; }

        /// <summary>
        /// The text leaves out Menge, KeyDadk, KeyDadp and KeyVert, so two positions can print
        /// identically and still be unequal.
        /// </summary>
        public override string ToString()
        {
            return
                $"KeyFili {KeyFili}, PosRef {PosRef}, BestNr {BestNr}, LfdNr {LfdNr}, KeyFiliBst {KeyFiliBst}, EkNetto {EkNetto}, EkBrutto {EkBrutto}, EkKosten {EkKosten}, VkAkt {VkAkt}, VkSoll {VkSoll}, KeyAkez {KeyAkez}";
        }

        public bool Equals(BuchungsparameterWareneingangPosition other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Decimals compare by value, so a Menge of 1.0 equals 1.00. Nullable keys are equal
            // when both are null, and a null key never equals 0.
            return KeyFili == other.KeyFili && PosRef == other.PosRef && Menge == other.Menge && BestNr == other.BestNr &&
                   LfdNr == other.LfdNr && KeyFiliBst == other.KeyFiliBst && EkNetto == other.EkNetto &&
                   EkBrutto == other.EkBrutto && VkAkt == other.VkAkt && VkSoll == other.VkSoll &&
                   EkKosten == other.EkKosten && KeyDadk == other.KeyDadk && KeyDadp == other.KeyDadp &&
                   KeyVert == other.KeyVert && KeyAkez == other.KeyAkez;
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
            return Equals((BuchungsparameterWareneingangPosition) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The hash starts from KeyFili itself rather than a seed. Each further field is
                // multiplied in by 397 and XORed, and the unchecked block lets the arithmetic wrap
                // around on overflow.
                var hashCode = KeyFili;
                hashCode = (hashCode*397) ^ PosRef;
                hashCode = (hashCode*397) ^ Menge.GetHashCode();
                hashCode = (hashCode*397) ^ BestNr;
                hashCode = (hashCode*397) ^ LfdNr;
                // A nullable hashes to 0 when it is null, so a null KeyFiliBst and a KeyFiliBst of
                // 0 get the same hash while staying unequal.
                hashCode = (hashCode*397) ^ KeyFiliBst.GetHashCode();
                hashCode = (hashCode*397) ^ EkNetto.GetHashCode();
                hashCode = (hashCode*397) ^ EkBrutto.GetHashCode();
                hashCode = (hashCode*397) ^ VkAkt.GetHashCode();
                hashCode = (hashCode*397) ^ VkSoll.GetHashCode();
                hashCode = (hashCode*397) ^ EkKosten.GetHashCode();
                hashCode = (hashCode*397) ^ KeyDadk;
                hashCode = (hashCode*397) ^ KeyDadp;
                hashCode = (hashCode*397) ^ KeyVert.GetHashCode();
                hashCode = (hashCode*397) ^ KeyAkez;
                return hashCode;
            }
        }
    }
}

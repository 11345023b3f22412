/*
 * Parameter object for a MengenKorrekturFuerLagerRetoure booking: Mandant, Editor and a list of
 * BuchungMengenKorrekturFuerLagerRetourenPosition items. Equality covers all three, with
 * Positionen compared through IstGleich. The == and != operators are overloaded to follow the same
 * value equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterMengenKorrekturFuerLagerRetoure : IBuchungsparameterMengenKorrekturFuerLagerRetoure, IEquatable<BuchungsparameterMengenKorrekturFuerLagerRetoure>
    {
        #region IBuchungsparameterMengenKorrekturFuerLagerRetoure Members

        public int Mandant { get; set; }
        public short Editor { get; set; }
        public IList<BuchungMengenKorrekturFuerLagerRetourenPosition> Positionen { get; set; }

        #endregion

        #region IEquatable<BuchungsparameterMengenKorrekturFuerLagerRetoure>

        public bool Equals(BuchungsparameterMengenKorrekturFuerLagerRetoure other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Mandant == other.Mandant && Editor == other.Editor && Positionen.IstGleich(other.Positionen);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((BuchungsparameterMengenKorrekturFuerLagerRetoure)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-by-397 steps wrap on int overflow instead of throwing
            // when the project compiles with overflow checks.
            unchecked
            {
                var hashCode = Mandant;
                hashCode = (hashCode * 397) ^ Editor.GetHashCode();
                // Distinct before XOR keeps duplicate positions from cancelling each other out,
                // and the order of the positions does not affect the hash.
                hashCode = (hashCode * 397) ^ (Positionen != null ? Positionen.Distinct().Aggregate(0, (h, p) => h ^ (p != null ? p.GetHashCode() : 0)) : 0);
                return hashCode;
            }
        }

        public static bool operator ==(BuchungsparameterMengenKorrekturFuerLagerRetoure left, BuchungsparameterMengenKorrekturFuerLagerRetoure right)
        {
            // Uses static object.Equals, which returns true for two nulls and false for one null,
            // then calls the virtual Equals. Writing left == right here would recurse into this
            // operator.
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterMengenKorrekturFuerLagerRetoure left, BuchungsparameterMengenKorrekturFuerLagerRetoure right)
        {
            return !Equals(left, right);
        }
#endregion
    }

}

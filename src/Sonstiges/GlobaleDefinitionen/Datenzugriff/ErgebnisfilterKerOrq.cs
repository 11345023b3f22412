/*
 * Applies the same inclusive Von..Bis range test as Ergebnisfilter, but to KerKompaktAbbildung
 * positions, with an IKennzahlenBerechner in place of the Ermittler. ErgebnisfilterKerOrq is a
 * concrete filter. It sets _Wert to what Berechner.BerechneRetourenquote returns for a position's
 * online sales and return quantities. The base then checks that value against the bounds taken
 * over from a Filterkriterium.
 */
using System;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public abstract class KerErgebnisfilter : IKerErgebnisfilter, IEquatable<KerErgebnisfilter>
    {
        /// <summary>
        /// Last value computed by _Berechne; it is overwritten per position and compared in Equals.
        /// </summary>
        protected decimal _Wert;

        protected abstract void _Berechne(KerKompaktAbbildung position);

        public decimal? Von { get; set; }

        public decimal? Bis { get; set; }


        public IKennzahlenBerechner Berechner { get; set; }


        /// <summary>
        /// Gleich fills both bounds, so only a value equal to Wert passes. GroesserGleich and
        /// KleinerGleich each fill one side, and any other operator changes nothing.
        /// </summary>
        public void Uebernimm(Filterkriterium filter)
        {
            if (filter.Operator == Operator.GroesserGleich ||
                filter.Operator == Operator.Gleich)
            {
                Von = Convert.ToDecimal(filter.Wert);
            }

            if (filter.Operator == Operator.KleinerGleich ||
                filter.Operator == Operator.Gleich)
            {
                Bis = Convert.ToDecimal(filter.Wert);
            }
        }

        public bool MussInsErgebnis(KerKompaktAbbildung position)
        {
            return _MussInsErgebnis(position);
        }

        private bool _MussInsErgebnis(KerKompaktAbbildung position)
        {
            _Berechne(position);
            // One-sided range: with Von 0.2 and Bis null, a value of 0.3 passes and 0.1 fails.
            if (Bis == null && Von != null)
            {
                return Von <= _Wert;
            }

            if (Bis != null && Von == null)
            {
                return _Wert <= Bis;
            }

            // With neither bound set, both lifted comparisons yield false, so every position is
            // rejected.
            if (Von <= _Wert && _Wert <= Bis)
            {
                return true;
            }
            return
                false;
        }

        #region Equals / GetHashCode

        public bool Equals(KerErgebnisfilter other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return Von == other.Von &&
                   Bis == other.Bis &&
                   _Wert == other._Wert &&
                   Equals(Berechner, other.Berechner);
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
            // Exact type check, so a KerErgebnisfilter subclass never equals one of a different
            // subclass.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((KerErgebnisfilter) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Mixes the fields with the factor 397 inside unchecked so overflow wraps; null
                // bounds and a null Berechner contribute 0.
                var hashCode = Von.GetHashCode();
                hashCode = (hashCode*397) ^ Bis.GetHashCode();
                hashCode = (hashCode*397) ^ _Wert.GetHashCode();
                hashCode = (hashCode*397) ^ (Berechner != null ? Berechner.GetHashCode() : 0);
                return hashCode;
            }
        }

        public static bool operator ==(KerErgebnisfilter left, KerErgebnisfilter right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(KerErgebnisfilter left, KerErgebnisfilter right)
        {
            return !Equals(left, right);
        }

        #endregion


    }

    public class ErgebnisfilterKerOrq : KerErgebnisfilter, IErgebnisfilterKerOrq
    {
        protected override void _Berechne(KerKompaktAbbildung position)
        {
            // Berechner must be assigned before MussInsErgebnis runs; if it is null, this line
            // throws NullReferenceException.
            _Wert = Berechner.BerechneRetourenquote(position.OnlineVerkaufsMenge, position.OnlineRetourenMenge);
        }
    }
}

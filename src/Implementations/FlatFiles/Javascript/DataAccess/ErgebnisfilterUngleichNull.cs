/*
 * Base for result filters whose decision is a yes/no value that a subclass computes for each
 * position. MussInsErgebnis runs _Berechne, which must set _Wert, and then returns that value. The
 * criterion passed to Uebernimm is ignored. Equality and the hash code combine _Wert with
 * Ermittler.
 */
using GlobaleDefinitions.Interfaces;
using System;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Interfaces;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// GemeinsameBasis der Ergebnisfilter für Abfragen, die nicht den Wert Null ergeben sollen.
    /// </summary>
    public abstract class ErgebnisfilterUngleichNull : IErgebnisfilter, IEquatable<ErgebnisfilterUngleichNull>
    {
        #region Eigenschaften

        public IBLWerteErmittler Ermittler { get; set; }

        #endregion

        #region Membervariablen

        /// <summary>
        /// Holds the outcome for the last position evaluated; it changes with each MussInsErgebnis
        /// call, and Equals and GetHashCode change with it.
        /// </summary>
        protected bool _Wert;

        #endregion

        public void Uebernimm(Filterkriterium filter)
        {}

        public bool MussInsErgebnis(BLKurzPosition position)
        {
            _Berechne(position);
            return _Wert;
        }

        protected abstract void _Berechne(BLKurzPosition position);

        #region Equals-Methoden

        public bool Equals(ErgebnisfilterUngleichNull other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return _Wert.Equals(other._Wert) && Equals(Ermittler, other.Ermittler);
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

            // Requires the exact same runtime type, so instances of two different subclasses never
            // compare equal, even with the same state.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ErgebnisfilterUngleichNull) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by 397 spreads the bool hash before the XOR with the Ermittler hash;
                // a null Ermittler contributes 0.
                return (_Wert.GetHashCode()*397) ^ (Ermittler != null ? Ermittler.GetHashCode() : 0);
            }
        }

        public static bool operator ==(ErgebnisfilterUngleichNull left, ErgebnisfilterUngleichNull right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ErgebnisfilterUngleichNull left, ErgebnisfilterUngleichNull right)
        {
            return !Equals(left, right);
        }

        #endregion
    }
}

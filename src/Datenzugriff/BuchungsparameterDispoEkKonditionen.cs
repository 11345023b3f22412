/*
 * Parameter object for Dispo EK conditions: a header of Mandant, BestNr, KeyAgru, KeyAaus, LfdNr
 * and Waehrung plus a list of positions. Value equality covers the header keys except Waehrung,
 * plus the Positionen reference. GetHashCode folds the same members, and ToString gives a short
 * text.
 */
using System;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterDispoEkKonditionen : IBuchungsparameterDispoEkKonditionen, IEquatable<BuchungsparameterDispoEkKonditionen>
    {
        #region IBuchungsparameterDispoEkKonditionen Members

        public int Mandant { get; set; }
        public int BestNr { get; set; }
        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public short LfdNr { get; set; }
        public string Waehrung { get; set; }
        public IList<BuchungsparameterDispoEkKonditionenPosition> Positionen { get; set; }

        #endregion

        public override string ToString()
        {
            // A null Positionen list is shown as 0 positions instead of throwing.
            return string.Format("BestNr {0} KeyAgru {1} KeyAaus {2} LfdNr {3} Anzahl Positionen {4}", BestNr, KeyAgru, KeyAaus, LfdNr, Positionen == null ? 0 : Positionen.Count);
        }

        /// <summary>
        /// Waehrung is not compared. Positionen goes through static object.Equals, so two lists
        /// count as equal only if that list type's own Equals says so; the items are not compared
        /// one by one.
        /// </summary>
        public bool Equals(BuchungsparameterDispoEkKonditionen other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Mandant == other.Mandant && BestNr == other.BestNr && KeyAgru == other.KeyAgru && KeyAaus == other.KeyAaus && LfdNr == other.LfdNr && Equals(Positionen, other.Positionen);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((BuchungsparameterDispoEkKonditionen)obj);
        }

        public override int GetHashCode()
        {
            // Combines the fields by multiplying by 397 and XORing in the next one, e.g. Mandant 1
            // and BestNr 2 give 397 ^ 2 = 399.
            int hashCode = Mandant;
            hashCode = (hashCode * 397) ^ BestNr;
            hashCode = (hashCode * 397) ^ KeyAgru;
            hashCode = (hashCode * 397) ^ KeyAaus.GetHashCode();
            hashCode = (hashCode * 397) ^ LfdNr.GetHashCode();
            hashCode = (hashCode * 397) ^ (Positionen != null ? Positionen.GetHashCode() : 0);
            return hashCode;
        }

    }
}

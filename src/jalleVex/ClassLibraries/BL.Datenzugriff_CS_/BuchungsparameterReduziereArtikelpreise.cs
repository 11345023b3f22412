/*
 * Parameter object whose value equality is reachable only through Equals(object): the typed Equals
 * is protected, the class does not implement IEquatable, and it defines no == operator, so == on
 * two instances compares references even when Equals returns true.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterReduziereArtikelpreise : IBuchungsparameterReduziereArtikelpreise
    {
        public int? KeyPrak { get; set; }
        public decimal Rabatt { get; set; }
        public string ListeKeyAgru { get; set; }


        /// <summary>
        /// Has no null check; Equals(object) filters out null and foreign types before calling it.
        /// </summary>
        protected bool Equals(BuchungsparameterReduziereArtikelpreise other)
        {
            return KeyPrak == other.KeyPrak && Rabatt == other.Rabatt && string.Equals(ListeKeyAgru, other.ListeKeyAgru);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((BuchungsparameterReduziereArtikelpreise) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A null KeyPrak hashes to 0.
                int hashCode = KeyPrak.GetHashCode();
                hashCode = (hashCode*397) ^ Rabatt.GetHashCode();
                hashCode = (hashCode*397) ^ (ListeKeyAgru != null ? ListeKeyAgru.GetHashCode() : 0);
                return hashCode;
            }
        }
    }

 
}

/*
 * Carries the request values for the dbo.CreateArtikelEtiketten executor and compares them by
 * value over all six properties in both Equals and GetHashCode. Equals(object), == and != all
 * route to the typed Equals.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterDruckjobsEtikettenBestand : IBuchungsparameterDruckjobsEtikettenBestand, IEquatable<BuchungsparameterDruckjobsEtikettenBestand>
    {
        public int      KeyAgru             { get; set; }
        public byte     KeyAaus             { get; set; }
        public int      DruckTyp            { get; set; }
        /// <summary>
        /// EtikettenTyp is the only reference-type property: it compares ordinally, where null
        /// equals only null, and a null adds 0 to the hash.
        /// </summary>
        public string   EtikettenTyp        { get; set; }
        public int      Bestandsarten       { get; set; }
        public int      MaxDjobNr { get; set; }

        public bool Equals(BuchungsparameterDruckjobsEtikettenBestand other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return KeyAgru == other.KeyAgru && KeyAaus == other.KeyAaus && DruckTyp == other.DruckTyp && string.Equals(EtikettenTyp, other.EtikettenTyp) && Bestandsarten == other.Bestandsarten && MaxDjobNr == other.MaxDjobNr;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires exactly the same runtime type, so a derived instance never equals a base
            // one.
            return obj.GetType() == GetType() && Equals((BuchungsparameterDruckjobsEtikettenBestand) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Uses the same 397-multiply-and-XOR scheme as the single-job parameters; for
                // example, KeyAgru 1 and KeyAaus 0 give 1 * 397 ^ 0 = 397 after the second step.
                var hashCode = KeyAgru;
                hashCode = (hashCode * 397) ^ KeyAaus.GetHashCode();
                hashCode = (hashCode * 397) ^ DruckTyp;
                hashCode = (hashCode * 397) ^ (EtikettenTyp != null ? EtikettenTyp.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Bestandsarten;
                hashCode = (hashCode * 397) ^ MaxDjobNr;
                return hashCode;
            }
        }

        public static bool operator ==(BuchungsparameterDruckjobsEtikettenBestand left, BuchungsparameterDruckjobsEtikettenBestand right)
        {
            // A pair of nulls counts as equal and a single null as unequal, both decided by
            // object.Equals before any property is read.
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterDruckjobsEtikettenBestand left, BuchungsparameterDruckjobsEtikettenBestand right)
        {
            return !Equals(left, right);
        }
    }
}

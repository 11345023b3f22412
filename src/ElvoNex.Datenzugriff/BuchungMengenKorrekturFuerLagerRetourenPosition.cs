/*
 * Value-like position: two instances are equal when KeyRvwp and Menge match. The hash combines the
 * same two fields, so equal positions collapse in sets and dictionaries.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Eine Position der Mengenkorrektur für Lagerretouren: Retourenposition und Menge.
    /// </summary>
    public class BuchungMengenKorrekturFuerLagerRetourenPosition : IEquatable<BuchungMengenKorrekturFuerLagerRetourenPosition>
    {
        public int KeyRvwp { get; set; }
        public int Menge { get; set; }

        public bool Equals(BuchungMengenKorrekturFuerLagerRetourenPosition other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return KeyRvwp == other.KeyRvwp && Menge == other.Menge;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as BuchungMengenKorrekturFuerLagerRetourenPosition);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Example: KeyRvwp 2 and Menge 5 give 794 XOR 5 = 799. Unchecked lets large keys
                // wrap instead of throwing.
                return (KeyRvwp * 397) ^ Menge;
            }
        }
    }
}

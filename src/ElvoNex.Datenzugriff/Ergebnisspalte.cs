/*
 * Describes one result column as three strings: a name, an SQL column declaration and an aggregate
 * statement, all settable only within this assembly. Equality compares all three ordinally and
 * hashing combines the same three, so separately built columns with identical text are equal.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public class Ergebnisspalte : IEquatable<Ergebnisspalte>
    {
        public string Name { get; internal set; }
        public string SqlDeklaration { get; internal set; }
        public string Statement { get; internal set; }

        public override string ToString()
        {
            return string.Format("{0} {1} {2}", Name, SqlDeklaration, Statement);
        }


        #region Gleichheit

        public bool Equals(Ergebnisspalte other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            return string.Equals(Name, other.Name) && string.Equals(SqlDeklaration, other.SqlDeklaration) && string.Equals(Statement, other.Statement);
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

            // An exact type check, so an instance of a derived class never equals a base instance.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((Ergebnisspalte) obj);
        }


        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = (Name != null ? Name.GetHashCode() : 0);
                // Combines the three hashes by multiplying by 397 and XOR-ing. Overflow wraps
                // inside unchecked, and a null string contributes 0.
                hashCode = (hashCode * 397) ^ (SqlDeklaration != null ? SqlDeklaration.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Statement != null ? Statement.GetHashCode() : 0);
                return hashCode;
            }
        }
        #endregion
    }
}

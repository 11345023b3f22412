/*
 * Parameter object with two keys, compared by value, so instances with equal KeyIvod and KeyIvok
 * count as equal and hash alike.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterVerteileRechnungsrabatte : IBuchungsparameterVerteileRechnungsrabatte, IEquatable<BuchungsparameterVerteileRechnungsrabatte>

    {
		public  int KeyIvod { get; set; }
		public  short  KeyIvok { get; set; }
		#region Equals

		public bool Equals(BuchungsparameterVerteileRechnungsrabatte other)
		{
			if (ReferenceEquals(null, other))
			{
				return false;
			}
			if (ReferenceEquals(this, other))
			{
				return true;
			}
			return KeyIvod == other.KeyIvod && KeyIvok == other.KeyIvok;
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
			// The exact type check means a derived instance never equals a base instance, which
			// keeps Equals symmetric.
			if (obj.GetType() != GetType())
			{
				return false;
			}
			return Equals((BuchungsparameterVerteileRechnungsrabatte) obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// unchecked lets the multiply wrap instead of throwing on overflow. For example,
				// KeyIvod 10 gives 3970 before the XOR with KeyIvok's hash.
				return (KeyIvod*397) ^ KeyIvok.GetHashCode();
			}
		}

		public static bool operator ==(BuchungsparameterVerteileRechnungsrabatte left, BuchungsparameterVerteileRechnungsrabatte right)
		{
			// The static object.Equals returns true when both are null, false when only one is,
			// and otherwise calls the override.
			return Equals(left, right);
		}

		public static bool operator !=(BuchungsparameterVerteileRechnungsrabatte left, BuchungsparameterVerteileRechnungsrabatte right)
		{
			return !Equals(left, right);
		}
		#endregion Equals
	}
}

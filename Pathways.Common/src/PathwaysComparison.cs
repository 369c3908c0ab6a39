/*
 * Immutable pair of a name and a numeric value with value equality, used as one row of an analysis
 * comparison.
 */
using System;

namespace Pathways.Common
{
    public struct PathwaysComparison : IEquatable<PathwaysComparison>
    {
        private readonly string name;
        private readonly double value;

        public PathwaysComparison(string name, double value)
        {
            this.name = name;
            this.value = value;
        }

        public string Name
        {
            get { return name; }
        }

        public double Value
        {
            get { return value; }
        }

        /// <summary>
        /// Names compare ordinally and case-sensitively. Values use double.Equals, so two NaN
        /// values count as equal, unlike with the == operator on doubles.
        /// </summary>
        public bool Equals(PathwaysComparison other)
        {
            if (!string.Equals(name, other.name))
            {
                return false;
            }

            return value.Equals(other.value);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            return obj is PathwaysComparison && Equals((PathwaysComparison) obj);
        }

        public override int GetHashCode()
        {
            // A null name contributes 0. The name hash is scaled by 397 before being XORed with
            // the value hash, which keeps the hash consistent with Equals.
            return ((name != null ? name.GetHashCode() : 0)*397) ^ value.GetHashCode();
        }

        public static bool operator ==(PathwaysComparison left, PathwaysComparison right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(PathwaysComparison left, PathwaysComparison right)
        {
            return !left.Equals(right);
        }
    }
}

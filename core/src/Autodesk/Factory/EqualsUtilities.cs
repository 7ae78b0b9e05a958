using System;

namespace Autodesk.Factory
{
    /// <summary>Equality helpers for classes that implement IEquatable.</summary>
    public static class EqualsUtilities
    {
        public static bool IsEqual<T>(T self, object other) where T : class, IEquatable<T> =>
            ReferenceEquals(self, other) || (other is T typed && self.Equals(typed));

        public static bool OperatorEquals<T>(T left, T right) where T : class, IEquatable<T>
        {
            if (ReferenceEquals(left, right)) return true;
            if ((object)left == null || (object)right == null) return false;
            return left.Equals(right);
        }
    }
}

// The product's own string helpers (missing from the sources), written from their callers.
using System;
using System.Globalization;

namespace Autodesk.Factory.Core.Misc
{
    public static class StringExtensions
    {
        /// <summary>A number written in the current culture, rewritten in the invariant one; other text unchanged.</summary>
        public static string ConvertDoubleStringToInvariantCulture(this string value)
        {
            return double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out double d)
                ? d.ToString("R", CultureInfo.InvariantCulture)
                : value;
        }

        /// <summary>
        /// Natural ("logical") order, as Explorer sorts names: runs of digits compare by value, so
        /// "Tube:2" comes before "Tube:10"; the rest compares ignoring case.
        /// </summary>
        public static int CompareToLogical(this string x, string y)
        {
            if (x == null || y == null)
                return string.CompareOrdinal(x, y);
            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int si = i, sj = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    string a = x.Substring(si, i - si).TrimStart('0'), b = y.Substring(sj, j - sj).TrimStart('0');
                    int c = a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.CompareOrdinal(a, b);
                    if (c != 0) return c;
                }
                else
                {
                    int c = char.ToUpperInvariant(x[i]).CompareTo(char.ToUpperInvariant(y[j]));
                    if (c != 0) return c;
                    i++; j++;
                }
            }
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }
}

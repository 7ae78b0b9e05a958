using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Autodesk.Factory.Core.AssetInstance
{
    public static class AssetInstanceUtils
    {
        /// <summary>
        /// A short stable name part for an instance: the SHA-256 of the family id, its version and
        /// the key parameter values (sorted by name), in hexadecimal, cut to <paramref name="length"/> characters.
        /// </summary>
        public static string GetAssetInstanceHashString(string familyId, string familyVersion, int length, IDictionary<string, string> keyParameters)
        {
            var text = new StringBuilder(familyId).Append('|').Append(familyVersion);
            foreach (var p in keyParameters.OrderBy(p => p.Key, System.StringComparer.Ordinal))
                text.Append('|').Append(p.Key).Append('=').Append(p.Value);
            using (var sha = SHA256.Create())
            {
                string hex = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text.ToString())).Select(b => b.ToString("X2")));
                return hex.Substring(0, System.Math.Min(length, hex.Length));
            }
        }
    }
}

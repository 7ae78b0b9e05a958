using System;
using System.IO;
using System.Text;

namespace Autodesk.Factory.Core.Misc
{
    /// <summary>
    /// The Windows calls the programs make, done in managed code so they also run where there is no
    /// kernel32 (the INI file is read as the Windows profile API reads it).
    /// </summary>
    public static partial class WinAPI
    {
        /// <summary>Adds a folder to the native DLL search; managed code loads nothing native here, so it only checks the name.</summary>
        public static bool SetDllDirectory(string lpPathName)
        {
            return lpPathName != null;
        }

        /// <summary>
        /// Copies the value of <paramref name="lpKeyName"/> in section <paramref name="lpAppName"/> of
        /// the INI file (or <paramref name="lpDefault"/>) into <paramref name="lpReturnedString"/>,
        /// at most nSize - 1 characters, and gives the number of characters copied. Section and key
        /// names ignore case.
        /// </summary>
        public static int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName)
        {
            string value = lpDefault ?? "";
            if (File.Exists(lpFileName))
            {
                string section = null;
                foreach (string rawLine in File.ReadAllLines(lpFileName))
                {
                    string line = rawLine.Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        section = line.Substring(1, line.Length - 2).Trim();
                        continue;
                    }
                    int eq = line.IndexOf('=');
                    if (eq > 0 && string.Equals(section, lpAppName, StringComparison.OrdinalIgnoreCase)
                        && string.Equals(line.Substring(0, eq).Trim(), lpKeyName, StringComparison.OrdinalIgnoreCase))
                    {
                        value = line.Substring(eq + 1).Trim();
                        break;
                    }
                }
            }
            if (value.Length > nSize - 1)
                value = value.Substring(0, Math.Max(0, nSize - 1));
            lpReturnedString.Clear();
            lpReturnedString.Append(value);
            return value.Length;
        }
    }
}

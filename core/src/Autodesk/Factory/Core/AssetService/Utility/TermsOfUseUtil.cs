// The product's own terms-of-use record (missing from the sources), from its callers: a user has
// accepted the terms when a marker named after the user id is in the terms folder of the settings.
using System;
using System.IO;

namespace Autodesk.Factory.Core.AssetService.Utility
{
    public static class TermsOfUseUtil
    {
        public static bool IsTermsOfUseAccepted(string userId)
        {
            if (string.IsNullOrEmpty(userId))
                return false;
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Autodesk", "Factory", "TermsOfUse");
            return File.Exists(Path.Combine(folder, userId));
        }
    }
}

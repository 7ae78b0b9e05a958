// The product's own locations of its out-of-process helper programs (missing from the sources),
// written from the caller (part 007's RunNwcModelCreator): the shared utilities are installed
// beside the running program, as part 008's OutofProcessAssetInstanceNWCUtility also expects.
using System;
using System.IO;

namespace Autodesk.Factory.Core.Misc
{
    public static class InventorServerUtil
    {
        /// <summary>The folder of the shared helper programs.</summary>
        public static string SharedUtilitiesLocation => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>The NWC model creator program (part 013).</summary>
        public static string AssetInstanceNWCModelCreatorExecutable => Path.Combine(SharedUtilitiesLocation, "InvAssetInstanceNWCCreator.exe");

        /// <summary>The out-of-process 2D drawing generator (part 015).</summary>
        public static string DwgAssetCreatorExecutable => Path.Combine(SharedUtilitiesLocation, "Autodesk.Factory.DwgAssetCreator.exe");
    }
}

using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Autodesk.Factory.Core.Main;

namespace Autodesk.Factory.Common.DataObject
{
    public static partial class SimplifyOptions
    {
        /// <summary>The folder of the simplify option files (one XML file per option).</summary>
        public static string SimplifyOptionsFolder => Path.Combine(FactoryCoreSettings.FactorySuiteAppDataPath, "SimplifyOptions");

        /// <summary>Adds each option file (path) and its name (file name without extension), sorted by name.</summary>
        public static void LoadSimplifyOptions(StringCollection paths, StringCollection names)
        {
            if (!Directory.Exists(SimplifyOptionsFolder))
                return;
            foreach (string file in Directory.GetFiles(SimplifyOptionsFolder, "*.xml").OrderBy(f => f, System.StringComparer.OrdinalIgnoreCase))
            {
                paths.Add(file);
                names.Add(Path.GetFileNameWithoutExtension(file));
            }
        }
    }
}

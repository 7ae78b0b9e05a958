using System;
using System.IO;

namespace Autodesk.Factory.Core.Main
{
    public static partial class FactoryCoreSettings
    {
        /// <summary>The suite's folder under the user's application data (templates such as the layout workbook).</summary>
        public static string FactorySuiteAppDataPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Autodesk", "Factory"); }
        }
    }
}

// Stand-in for the AutoCAD host application (Autodesk.AutoCAD.ApplicationServices.Core): a plain stand-in, no host program.
using System.Collections.Generic;
namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    /// <summary>The host's document manager and system variables.</summary>
    public static class Application
    {
        private static readonly Dictionary<string, object> s_variables = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase) { { "ELEVATION", 0.0 } };
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
        public static object GetSystemVariable(string name) => s_variables.TryGetValue(name, out var v) ? v : null;
        public static void SetSystemVariable(string name, object value) => s_variables[name] = value;
    }
}

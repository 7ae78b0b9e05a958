// The product's own simplify options (missing from the sources), from their callers: the simplify
// option file (XML) says how an assembly is simplified; Method "Shrinkwrap" asks for a shrinkwrap.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Autodesk.Factory.Common.DataObject
{
    public static partial class SimplifyOptions
    {
        public static bool IsShrinkwrapAssembly(string simplifyOptionFilePath)
        {
            if (string.IsNullOrEmpty(simplifyOptionFilePath) || !File.Exists(simplifyOptionFilePath))
                return false;
            XElement method = XElement.Load(simplifyOptionFilePath).DescendantsAndSelf().FirstOrDefault(e => e.Name.LocalName == "Method");
            return method != null && string.Equals(method.Value.Trim(), "Shrinkwrap", StringComparison.OrdinalIgnoreCase);
        }
    }
}

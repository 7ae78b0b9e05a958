// Stand-in for the Inventor API: how the stand-in's document file form keeps a value (type + invariant text).
using System;
using System.Globalization;
using System.Xml.Linq;

namespace Inventor
{
    internal static class StoredValue
    {
        internal static XElement Write(string element, string name, object value)
        {
            var e = new XElement(element, new XAttribute("Name", name));
            if (value != null)
            {
                e.Add(new XAttribute("Type", value.GetType().FullName));
                e.Add(new XAttribute("Value", Convert.ToString(value, CultureInfo.InvariantCulture)));
            }
            return e;
        }

        internal static object Read(XElement e)
        {
            string type = (string)e.Attribute("Type");
            if (type == null)
                return null;
            return Convert.ChangeType((string)e.Attribute("Value"), Type.GetType(type), CultureInfo.InvariantCulture);
        }
    }
}
